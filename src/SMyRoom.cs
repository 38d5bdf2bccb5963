/*
 * Runs the my-room scene as a coroutine-driven component. On Start it records itself as the static
 * instance and starts main, which first waits for background music setup. It then gets the
 * equipment list, either from tutorial data or through cacheEquipments, and copies motion names
 * and placement into MyRoomCharacterLoader. It loads the player avatar and waits for a character
 * model. It then loops forever: each time the static makeAvatarImage flag is raised, it renders
 * the current model, stores the texture in CurrentUIData and uploads the PNG through
 * avatarImageSet. Static helpers let other code reload avatars, toggle visibility and restart the
 * music.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang;
using Boo.Lang.Compiler.MetaProgramming;
using Boo.Lang.Runtime;
using LitJson;
using MobageUnity;
using Boo.Lang.Compiler;
using UnityEngine;
using System;


[System.Serializable]
public class SMyRoom : NMHBehaviour {
	public string 男アサシン = "mot_myroom_sofa_loop";
	public string 男ヒットマン = "mot_myroom_sofa_loop";
	public string 男グラップラー = "mot_myroom_sofa_loop";
	public string 女アサシン = "mot_myroom_sofa_loop";
	public string 女ヒットマン = "mot_myroom_sofa_loop";
	public string 女グラップラー = "mot_myroom_sofa_loop";
	public bool アバター画像調整モード = false;
	public Style アバター無理矢理スタイル = Style.ASSASSIN;
	public bool アバター無理矢理男 = false;
	public bool アバター無理矢理ライト無し = false;
	public Vector3 myRoomManPosition = new Vector3(0, 0, 0);
	public Vector3 myRoomManRotate = new Vector3(0, 0, 0);

	public string myRoomBgScene = "bgsetting_myroom";

	[NonSerialized]
	private static SMyRoom __instance = null;
	[NonSerialized]
	private static bool makeAvatarImage = false;
	/// <summary>
	/// Set at the end of cacheEquipments; outside the tutorial, main waits on it before loading the
	/// avatar.
	/// </summary>
	private bool equipList1stEnd = false;
	/// <summary>
	/// Set at the end of setBGM(bool) on every path, even when no AudioSource exists, so main never
	/// stalls here.
	/// </summary>
	private bool bgmOk = false;

	//主人の動作
	public string motion(Gender g, Style s) {
		// Picks the male or female set by gender, then the entry by style, and falls back to the
		// sofa loop for any other style. Example: FEMALE with HITMAN returns womanMot1, which is
		// the value of 女ヒットマン.
		return g == Gender.MALE ?
			(s == Style.ASSASSIN ? manMot0 : (s == Style.HITMAN ? manMot1 : (s == Style.GRAPPLER ? manMot2 : "mot_myroom_sofa_loop"))) :
			(s == Style.ASSASSIN ? womanMot0 : (s == Style.HITMAN ? womanMot1 : (s == Style.GRAPPLER ? womanMot2 : "mot_myroom_sofa_loop"))) ;
	}
	public SMyRoom Instance() {
		return __instance;
	}
	public void Awake() {}
	public void Start() {
		__instance = this;
		StartCoroutine( main() );
	}
	public void OnDestroy() {
		__instance = null;
	}
	IEnumerator cacheEquipments() {
		SysaTra.APIRespEquipment[] eqs = null;

		// When the equipment screen already holds a cache, no request is sent and the method only
		// raises equipList1stEnd.
		if (!ScreenEquipTop.IsCached) {
			bool equipListFin = false;
			bool equipListNoProb = false;

			var equipListArg = new SyretixEquipListApiArgs{
				limit = 1,
				offset = 0,
			};
			// The success and error callbacks both set equipListFin, and the loop at the end of
			// this block waits for either one.
			SyretixApi.equipList(
				equipListArg,
				delegate (SyretixApiResponse respbody) {
					var arg = equipListArg; // next noNulRefCk
					SysaTra.APIRespEquipList apiresp = new SysaTra.APIRespEquipList (respbody.result);
                    SyretixApiResponse.Status apistatus = (SyretixApiResponse.Status)respbody.status;
					if(respbody.status == (int)SyretixApiResponse.Status.OK) {

						UserData udata = UserData.Instance();

						//ofUpdate
						try{
							JsonData u_ofUpdate = respbody.result["playerUpdate"];
							if(u_ofUpdate != null) { udata.updatePlayerUpdate( u_ofUpdate ); }
						}catch(Exception ex){}
						//ofPlayer
						if("equipList"!="profileGet" && "equipList"!="battleStart" && "equipList"!="battleEnter"){
							try{
								JsonData u_ofPlayer = respbody.result["player"];
								if(u_ofPlayer != null) { udata.updatePlayer( u_ofPlayer ); }
							}catch(Exception ex){}
						}
						//ofUpdate
						try{
							JsonData u_ofUpdate = respbody.result["userUpdate"];
							if(u_ofUpdate != null) { udata.updatePlayerUpdate( u_ofUpdate ); }
						}catch(Exception ex){}

						//処理部だけでtry/catch : ほかのは単なる更新なので処理しない
						try{
							SysaTra.APIRespEquipList apiresp2 = new SysaTra.APIRespEquipList (respbody.result);
                			// The list from the response is stored in the shared equipment-screen
                			// cache, so later calls skip the request.
                			ScreenEquipTop.CachedEquips = apiresp.equipList;
							eqs = apiresp2.equipList;
						}catch(Exception olderr){
							string nekoerr = ("reqnmhspapi ok_block: " + olderr).ToString(); NetLogger.AppLog(nekoerr, "SMyRoom", 83); Debug.LogError(nekoerr);
						}
                    }else {
						// A non-OK status still reaches equipListFin below, so the waiting loop
						// ends.
						equipListNoProb = true;
                    }
					equipListFin = true;
				},
				delegate (OsaError errcode) {
					equipListFin = true;
					equipListNoProb = true;
				}
			);
			while(!equipListFin) { yield return null; }
		}
		equipList1stEnd = true;
	}

	IEnumerator main() {
		// The music is set up before anything else, and the rest of the method waits for setBGM to
		// report that it is done.
		bgmOk = false;
		setBGM();
		while(!bgmOk) { yield return null;}
		SysaTra.APIRespEquipment[] eqs = null;
		if(TutorialBase.IsInTutorial()){
			eqs = ((IEnumerable)TutorialEquipments.GetEquips()).Cast<SysaTra.APIRespEquipment>().ToArray();
		}else{
				// Started rather than awaited here; the wait on equipList1stEnd comes after the
				// loader is configured.
				StartCoroutine(cacheEquipments());
		}

		//define model datas & create models
		MyRoomCharacterLoader charloader = MyRoomCharacterLoader.Instance();
		//set motion data
		charloader.manMot0 = manMot0; charloader.manMot1 = manMot1; charloader.manMot2 = manMot2;
		charloader.womanMot0 = womanMot0; charloader.womanMot1 = womanMot1; charloader.womanMot2 = womanMot2;
		// The loader receives the inspector placement and motion names before any avatar load,
		// which uses them.
		charloader.myRoomManPosition = myRoomManPosition;
		charloader.myRoomManRotate = myRoomManRotate;

		//wait 装備情報処理リスト
		//装備の取得は生成に依存
		if(!TutorialBase.IsInTutorial()) {
			while(!equipList1stEnd) { yield return null; }
		}

		//初期のロード(装備情報に依存)
		if(eqs != null) { LoadPlayerAvatar(eqs); } else { LoadPlayerAvatar(); }
		//wait player p 装備model生成
		while(MyRoomCharacterLoader.CurrentPlayerChar == null) { yield return null; }


		//setup avatar image
		CurrentUIData cui = CurrentUIData.Instance();

		// A texture already held in CurrentUIData suppresses the first render. Later passes happen
		// only when LoadPlayerAvatar raises the flag.
		makeAvatarImage = cui.MyAvatarTexture == null;
		MyRoomCharacterLoader.Req lastRenderedReq = null;
		while(true){
			while(!makeAvatarImage) { yield return null; }
			while(MyRoomCharacterLoader.CurrentPlayerChar == null) { yield return null; }
			CharModel cmdl = MyRoomCharacterLoader.CurrentPlayerChar;
			MyRoomCharacterLoader.Req curReq = MyRoomCharacterLoader.Instance().CurrentReq;
			// When the loader's current request matches the one last rendered, the pass is
			// dropped, so the same look is not rendered or uploaded again.
			if(curReq.isSame(lastRenderedReq)) { makeAvatarImage = false; continue; }
			lastRenderedReq = curReq;
			if(cmdl != null) {
				UserData udata = UserData.Instance();
				SysaTra.APIRespAvatart avtr = udata.avatar;
				AvatarRenderingProcessor arp = AvatarRenderingProcessor.Instance();
				AvatarRenderingProcessor.Result rr = null;
				// The completion callback fills rr, and the loop below polls it each frame until
				// rendering finishes.
				AvatarRenderingProcessor.Req req = arp.startRendering( cmdl,(Style)avtr.job, avtr.sex != 0, (AvatarRenderingProcessor.Result r) => rr = r);
				req.withLight = !avatarNoLight;
				while(rr == null){ yield return null; }
				cui.MyAvatarTexture = rr.texture;

				// The encoded PNG becomes the avatar_image argument of the upload.
				string img_base64 = Convert.ToBase64String(rr.pngData);
				if(debugAvatarImageDebugMode) { debugAvatarSprite(); }

				SyretixApiAvatarParam argAvtr = avtr.toSyretixApiAvatar();

				bool requestEnd = false;
				bool requestNoProb = false;
				var avatarImgSetArg = new SyretixAvatarImageSetApiArgs{
					avatar_image = img_base64,
					user_id = udata.mId
				};
				SyretixApi.avatarImageSet(
						avatarImgSetArg,
						delegate (SyretixApiResponse respbody) {
							var arg = avatarImgSetArg; // next noNulRefCk
							SysaTra.APIRespAvatarImageSet apiresp = new SysaTra.APIRespAvatarImageSet (respbody.result);
		                   	SyretixApiResponse.Status apistatus = (SyretixApiResponse.Status)respbody.status;
							if(respbody.status == (int)SyretixApiResponse.Status.OK) {

								UserData udata2 = UserData.Instance();

								//ofUpdate
								try{
									JsonData u_ofUpdate = respbody.result["playerUpdate"];
									if(u_ofUpdate != null) { udata2.updatePlayerUpdate( u_ofUpdate ); }
								}catch(Exception ex){}
								//ofPlayer
								if("avatarImageSet"!="profileGet" && "avatarImageSet"!="battleStart" && "avatarImageSet"!="battleEnter"){
									try{
										JsonData u_ofPlayer = respbody.result["player"];
										if(u_ofPlayer != null) { udata2.updatePlayer( u_ofPlayer ); }
									}catch(Exception ex){}
								}
								//ofUpdate
								try{
									JsonData u_ofUpdate = respbody.result["userUpdate"];
									if(u_ofUpdate != null) { udata2.updatePlayerUpdate( u_ofUpdate ); }
								}catch(Exception ex){}
		            }else {
						requestNoProb = true;
		            }
					requestEnd = true;
				},
				delegate (OsaError errcode) {
					requestEnd = true;
					requestNoProb = true;
				}
				);
				// Both callbacks set requestEnd, so a failed upload still lets the loop return to
				// waiting for the flag.
				while(!requestEnd) { yield return null; }


			}
			// Cleared even when cmdl is null, so the next pass needs a fresh request.
			makeAvatarImage = false;
		}
	}
	/// <summary>
	/// The flag is raised only when the loader reports that a load started. The flag is what makes
	/// main render and upload a new image.
	/// </summary>
	public static void LoadPlayerAvatar(SysaTra.APIRespEquipment[] eqs) {
		MyRoomCharacterLoader myRoom = MyRoomCharacterLoader.Instance();
		if(myRoom.loadPlayerAvatar(eqs)) { makeAvatarImage = true; } // もしキャッシュが残ってると切り替わりが遅くなる
	}
	public static void LoadPlayerAvatar() {
		MyRoomCharacterLoader myRoom = MyRoomCharacterLoader.Instance();
		if(myRoom.loadPlayerAvatar()) { makeAvatarImage = true; } // もしキャッシュが残ってると切り替わりが遅くなる
	}
	/// <summary>
	/// Does not raise makeAvatarImage, so showing a friend never re-renders or uploads the player
	/// image.
	/// </summary>
	public static void LoadFriendAvatar() {
		MyRoomCharacterLoader myRoom = MyRoomCharacterLoader.Instance();
		MyRoomCharacterLoader.Instance().loadFriendAvatar();
	}

	private void debugAvatarSprite() {
		// Built only on first use: a root, a camera at depth 99 that clears depth only and culls
		// to the GUI layer, then an anchor, a panel and a 128-scaled sprite, found again later by
		// this path.
		var obj = GameObject.Find("panel/hogehige");
		if(obj == null) {
			var root = new GameObject("root");
			var uir = root.SetComponent<UIRoot>();
			uir.automatic = false;
			uir.manualHeight = 960;

			var camera = new GameObject("camera");
			camera.SetParent(root);
			var uic = camera.SetComponent<UICamera>();
			var cam = camera.GetComponent<Camera>();
			cam.depth = 99;
			cam.orthographic = true;
			cam.orthographicSize = 1;
			cam.clearFlags = CameraClearFlags.Depth;

			var anchor = new GameObject("anchor");
			anchor.SetParent(camera);
			var uia = anchor.SetComponent<UIAnchor>();

			var panel = new GameObject("panel");
			panel.SetParent(anchor);
			var uip = panel.SetComponent<UIPanel>();

			obj = new GameObject("hogehige");
			obj.SetParent(panel);
			var usp = obj.SetComponent<UISprite>();

			usp.gameObject.SetLocalScale(128,128,128);

			SMyRoom.setLayerRecursively(root, "GUI");
			cam.cullingMask = 1 << LayerMask.NameToLayer("GUI");
		}
		UISprite sp = obj.GetComponent<UISprite>();
		if(sp == null) { return; }
		CurrentUIData cui = CurrentUIData.Instance();
		// The sprite shows the avatar texture through an atlas from CurrentUIData; when no atlas
		// comes back, the sprite keeps its previous content.
		UIAtlas atlas = cui.createAvatarTextureAtlas();

		if(atlas != null) {
			sp.atlas = atlas;
			sp.spriteName = "avatar";
		}
	}
	public void OnGUI() {
		// A debug hook. In image-adjust mode, pressing a replaces the stored avatar with the
		// inspector style and gender, zeroes the face, hair and color fields, and reloads with no
		// equipment.
		if(!debugAvatarImageDebugMode) { return; }
		if(Input.GetKeyDown("a")) {
			CurrentUIData cui = CurrentUIData.Instance();
			UserData udata = UserData.Instance();
			udata.avatar.job = (int)avatarSetCharStyle;
			udata.avatar.FaceModel = 0;
			udata.avatar.HairModel = 0;
			udata.avatar.SkinColor = 0;
			udata.avatar.HairColor = 0;
			udata.avatar.EyeColor = 0;
			udata.avatar.sex = avatarSetCharGender ? 1 : 0;
			// Calls the loader directly rather than LoadPlayerAvatar, so this path does not raise
			// makeAvatarImage.
			MyRoomCharacterLoader.Instance().loadPlayerAvatar(null);
		}
	}

	/// <summary>
	/// Shows or hides the room background and the characters together.
	/// </summary>
	public static void MakeVisible(bool b) {
		SMyRoomBg.MakeVisible(b);
		if(b) { MyRoomCharacterLoader.Instance().show(); }
		else { MyRoomCharacterLoader.Instance().hide(); }
	}

	private void setBGM() {
		// Reads the current music setting from GameData at call time, so SetBGM can re-apply a
		// changed setting.
		StartCoroutine(setBGM(GameData.instance().bgm_enabled));
	}
	private IEnumerator setBGM(bool b) {
		AudioSource aucomp = this.gameObject.SetComponent<AudioSource>();
		if(aucomp != null) {
			if (b) {
				// The bundles are loaded, awaited, read for the clip and unloaded again, and the
				// looping clip keeps playing afterwards.
				ResourceLoader.LoadMyRoomBGMBundles();
				while (!ResourceLoader.IsMyRoomBGMBundlesReady()) yield return null;
				AudioClip bgm = (AudioClip)loadAudioClip("DND_(_Do_Not_Destroy_)");
				if (bgm != null) {
					aucomp.clip = bgm;
					aucomp.loop = true;
					aucomp.Play();
				}
				ResourceLoader.UnloadMyRoomBGMBundles();
			} else {
				aucomp.Stop();
			}
		}
		bgmOk = true;
	}
	/// <summary>
	/// Entry point for other screens; it works only while a room component is alive.
	/// </summary>
	public static void SetBGM() {
		if(__instance != null) {
			__instance.setBGM();
		}else{
			string nekoerr = ("no myroom???????").ToString();
			NetLogger.AppLog(nekoerr, "SMyRoom", 295); UnityEngine.Debug.LogError(nekoerr);
		}
	}

	/// <summary>
	/// Read-only views of the inspector fields, used by motion and copied into the loader in main.
	/// </summary>
	public string manMot0 {
		get { return 男アサシン; }
	}
	public string manMot1 {
		get { return 男ヒットマン; }
	}
	public string manMot2 {
		get { return 男グラップラー; }
	}
	public string womanMot0 {
		get { return 女アサシン; }
	}
	public string womanMot1 {
		get { return 女ヒットマン; }
	}
	public string womanMot2 {
		get { return 女グラップラー; }
	}
	/// <summary>
	/// Turns on the OnGUI key hook and the on-screen preview of each rendered avatar.
	/// </summary>
	public bool debugAvatarImageDebugMode {
		get { return アバター画像調整モード; }
	}
	public Style avatarSetCharStyle {
		get { return アバター無理矢理スタイル; }
	}
	public bool avatarSetCharGender {
		get { return アバター無理矢理男; }
	}
	/// <summary>
	/// When true, main sets withLight to false on each render request.
	/// </summary>
	public bool avatarNoLight {
		get { return アバター無理矢理ライト無し; }
	}
}
