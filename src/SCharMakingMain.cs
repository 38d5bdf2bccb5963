/*
 * Runs a character-creation scene as a chain of coroutine states. InitialState names "__start__",
 * and each state ends by calling changeCurrent with the next one: sylvia, opening, gender,
 * gender_ok, model, style_pre, style, nameentry, namecheck, confirm and the_end. Back icons return
 * to earlier states. The chosen gender selects one row of modelSelection, whose five slot indices
 * are edited on the model screen and later copied into the avatar sent for registration.
 * modeChangeOk is armed at the end of each button-driven state, and most leaving handlers clear it
 * first so repeated taps are ignored. doUpdate eases the camera toward cameraTarget every frame.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using LitJson;

[Serializable]
public class SCharMakingMain : ScenePlayer.Player
{
	public string 背景シーン;
	/// <summary>
	/// Motion names played on model 0 (male) and model 1 (female) while both are shown for the
	/// gender choice.
	/// </summary>
	public string 男モーション;
	public string 女モーション;
	/// <summary>
	/// Index 0 is for the male model and 1 for the female model; __gender__ copies each transform's
	/// world position into that model root's localPosition.
	/// </summary>
	public UnityEngine.Transform[] charPositions = new UnityEngine.Transform[2];
	protected string bgScene
	{
		get{return 背景シーン;}
	}
	protected string manMotion
	{
		get{return 男モーション;}
	}
	protected string womanMotion
	{
		get{return 女モーション;}
	}

	/// <summary>
	/// Indexed by use_model_id, so 0 holds the male editing pose and 1 the female one;
	/// __gender_ok__ makes the chosen one the camera target.
	/// </summary>
	public UnityEngine.Transform[] makingModeCameraTransform = new UnityEngine.Transform[2];
	public string nextScene = "s_after_charmake";
	
	/// <summary>
	/// Used twice: as the camera's initial pose in __start__ and as the camera target while the
	/// gender panel is shown.
	/// </summary>
	public UnityEngine.Transform genderModeCameraTransform;
	/// <summary>
	/// The camera actually moved; doUpdate pulls it toward cameraTarget.
	/// </summary>
	public UnityEngine.Transform cameraTransform;
	public NMHLabel wordsBallon;

	// 性別選択画面
	public UnityEngine.GameObject genderChoiseRoot;
	public EditBtn 男選択ボタン = new EditBtn();
	public EditBtn 女選択ボタン = new EditBtn();
	public EditBtn genderMaleBtn
	{
		get {return 男選択ボタン;}
	}
	public EditBtn genderFemaleBtn
	{
		get {return 女選択ボタン;}
	}

	// モデル編集画面
	public UnityEngine.GameObject modelEditRoot;
	public NMHLabel modelEditFaceTypeText;
	public NMHLabel modelEditHairTypeText;
	public NMHLabel modelEditSkinColorText;
	public NMHLabel modelEditHairColorText;
	public NMHLabel modelEditEyeColorText;
	public EditBtn モデルランダムボタン = new EditBtn();
	public EditBtn モデル決定ボタン = new EditBtn();
	/// <summary>
	/// Each pair steps one selection slot: element 0 advances with wraparound and element 1 steps
	/// back with wraparound, as wired in __model__.
	/// </summary>
	public EditBtn[] 顔選択ボタン = new EditBtn[]{new EditBtn(),new EditBtn()};
	public EditBtn[] 髪選択ボタン = new EditBtn[]{new EditBtn(),new EditBtn()};
	public EditBtn[] 肌色選択ボタン = new EditBtn[]{new EditBtn(),new EditBtn()};
	public EditBtn[] 髪色選択ボタン = new EditBtn[]{new EditBtn(),new EditBtn()};
	public EditBtn[] 目色選択ボタン = new EditBtn[]{new EditBtn(),new EditBtn()};

	public EditBtn modelEditRandomBtn
	{
		get {return モデルランダムボタン;}
	}
	public EditBtn modelEditDetermBtn
	{
		get {return モデル決定ボタン;}
	}
	public EditBtn[] modelEditFaceTypeBtn
	{
		get {return 顔選択ボタン;}
	}
	public EditBtn[] modelEditHairTypeBtn
	{
		get {return 髪選択ボタン;}
	}
	public EditBtn[] modelEditSkinColorBtn
	{
		get {return 肌色選択ボタン;}
	}
	public EditBtn[] modelEditHairColorBtn
	{
		get {return 髪色選択ボタン;}
	}
	public EditBtn[] modelEditEyeColorBtn
	{
		get {return 目色選択ボタン;}
	}
	
	/// <summary>
	/// Slot order here (face, hair, skin colour, hair colour, eye colour) must match
	/// modelEditTexts, modelEditBtn, getModelLimits and the indices used in __the_end__.
	/// </summary>
	private string[] modelEditTextHeader = new string[]{"顔タイプの選択","髪タイプの選択",
															"肌カラーの選択","髪カラーの選択","目カラーの選択" };
	/// <summary>
	/// Builds a fresh array on every call, in the same slot order as modelEditTextHeader.
	/// </summary>
	public NMHLabel[] modelEditTexts(){return new NMHLabel[]{modelEditFaceTypeText, modelEditHairTypeText, modelEditSkinColorText, modelEditHairColorText, modelEditEyeColorText,};}
	public EditBtn[] modelEditBtn(int i)
	{
		// Slot i from 0 to 4 picks that slot's forward/back button pair.
		EditBtn[][] toTable = (new EditBtn[][]{modelEditFaceTypeBtn, modelEditHairTypeBtn, modelEditSkinColorBtn, modelEditHairColorBtn, modelEditEyeColorBtn});
		return toTable[RuntimeServices.NormalizeArrayIndex(toTable, i)];
	}
	/// <summary>
	/// One five-slot row per gender, all starting at 0, so edits made for one gender survive a trip
	/// back to the gender screen.
	/// </summary>
	private int[][] modelSelection = new int[][]{new int[5],new int[5]};
	/// <summary>
	/// 0 for the male model and 1 for the female model; also the slot passed to getChar, PlayMotion
	/// and the camera pose table.
	/// </summary>
	private int use_model_id;
	/// <summary>
	/// Replayed every time updateModelEditUI reloads the model parts.
	/// </summary>
	private string use_motion;
	private int[] currentModelSelection
	{
		get
		{
			int[][] toTable = modelSelection;
			// Indexes by (int)gender, so this relies on the Gender values casting to 0 and 1.
			return toTable[RuntimeServices.NormalizeArrayIndex(toTable, (int)gender)];
		}
	}

	// スタイル選択画面
	public UnityEngine.GameObject styleChoiseRoot;
	public EditBtn[] スタイル選択ボタン = new EditBtn[]{new EditBtn(),new EditBtn(),new EditBtn()};
	public EditBtn[] styleChoiseBtn
	{
		get {return スタイル選択ボタン;}
	}

	// 名前入力画面
	public UnityEngine.GameObject nameEntryRoot;
	public EditBtn 名前決定ボタン = new EditBtn();
	public EditBtn nameEntryDetermBtn
	{
		get {return 名前決定ボタン;}
	}
	public UIInput nameEntryUIInput;
	public NMHLabel nameEntryErrorMessage;
	public NMHLabel nameEntryInfoMessage;

	// 決定画面
	public UnityEngine.GameObject resultBoardRoot;
	public PopupBoard resultBoard;

	protected string playername;
	/// <summary>
	/// Stays FEMALE until a gender button sets it.
	/// </summary>
	protected Gender gender = Gender.FEMALE;
	protected Style style;
	/// <summary>
	/// Interaction guard shared by all button and back-icon handlers; it is cleared before a
	/// transition and re-armed at the end of the next state's setup.
	/// </summary>
	private bool modeChangeOk = true;

	public override void awakeSub()
	{
		// Hides every panel so nothing shows before the first state activates one.
		activateRoot(null);
		reqDataToServer = false;
		// Connects the name input to the info label before the name-entry state wires its
		// handlers.
		UITextInputUpdater.init(nameEntryUIInput, nameEntryInfoMessage);
	}
	
	/// <summary>
	/// Shows at most one panel: it hides all five roots and then enables o; null leaves all hidden.
	/// Between steps it writes numbered progress messages through NetLogger and Debug.LogError.
	/// </summary>
	public void activateRoot(UnityEngine.GameObject o)
	{
		String a1 = (new StringBuilder("step ")).Append(1).ToString();
		NetLogger.AppLog(a1, "SCharMakingMain", 201);
		UnityEngine.Debug.LogError(a1);
		genderChoiseRoot.SetActiveRecursively(false);
		String a2 = (new StringBuilder("step ")).Append(2).ToString();
		NetLogger.AppLog(a2, "SCharMakingMain", 203);
		UnityEngine.Debug.LogError(a2);
		modelEditRoot.SetActiveRecursively(false);
		String a3 = (new StringBuilder("step ")).Append(3).ToString();
		NetLogger.AppLog(a3, "SCharMakingMain", 205);
		UnityEngine.Debug.LogError(a3);
		nameEntryRoot.SetActiveRecursively(false);
		String a4 = (new StringBuilder("step ")).Append(4).ToString();
		NetLogger.AppLog(a4, "SCharMakingMain", 207);
		UnityEngine.Debug.LogError(a4);
		styleChoiseRoot.SetActiveRecursively(false);
		String a5 = (new StringBuilder("step ")).Append(5).ToString();
		NetLogger.AppLog(a5, "SCharMakingMain", 209);
		UnityEngine.Debug.LogError(a5);
		resultBoardRoot.SetActiveRecursively(false);
		String a6 = (new StringBuilder("step ")).Append(6).ToString();
		NetLogger.AppLog(a6, "SCharMakingMain", 211);
		UnityEngine.Debug.LogError(a6);
		// Enabling after the hides keeps o visible even though o is always one of the roots just
		// hidden.
		if (o!=null) o.SetActiveRecursively(true);
		String b6 = (new StringBuilder("step ")).Append(7).ToString();
		NetLogger.AppLog(b6, "SCharMakingMain", 213);
		UnityEngine.Debug.LogError(b6);
	}

	#region Model Edit

	/// <summary>
	/// Returns how many choices each slot has on the current model's table, in slot order. For
	/// example, a table with 3 faces gives ptr[0] = 3, so the face index may range over 0 to 2. It
	/// throws an assertion failure if the model is not a CharModel or has no table.
	/// </summary>
	public int[] getModelLimits()
	{
		ICharModel toTable = getChar(use_model_id);
		Object toCast = toTable;
		CharModel mdl = (toCast as CharModel);
		if (!(mdl != null)) throw new Boo.Lang.Runtime.AssertionFailedException("mdl != null");
		CharModelTable mdltbl = mdl.ModelTable;
		if (!(mdltbl != null)) throw new Boo.Lang.Runtime.AssertionFailedException("mdltbl != null");
		// The length comes from the selection row, which is five, matching the fixed indices 0 to
		// 4 below.
		int[] ptr = new int[currentModelSelection.Length];
		ptr[0] = mdltbl.faces.Length;
		ptr[1] = mdltbl.hairs.Length;
		int i;
		ptr[2] = i = mdltbl.FaceColor.Length;
		int j;
		ptr[3] = j = mdltbl.HairColor.Length;
		int k;
		ptr[4] = k = mdltbl.EyeColor.Length;
		return ptr;
	}
	
	//! モデルエディタUIを更新
	public void updateModelEditUI()
	{
		ICharModel toTable1 = getChar(use_model_id);
		Object toCast = toTable1;
		CharModel mdl = (toCast as CharModel);
		if (!(mdl != null)) throw new Boo.Lang.Runtime.AssertionFailedException("mdl != null");
		
		int[] ptr = this.getModelLimits();
		int i = 0;
		
		int _max;
		_max = currentModelSelection.Length;
		if (_max < 0) throw new System.ArgumentOutOfRangeException("max");
		for (;i<_max;i++)
		{
			int[] toTable2 = currentModelSelection;
			int modIdx = toTable2[RuntimeServices.NormalizeArrayIndex(toTable2, i)];
			int[] toTable3 = ptr;
			int max = toTable3[RuntimeServices.NormalizeArrayIndex(toTable3, i)];
			NMHLabel[] toTable4 = modelEditTexts();
			toTable4[RuntimeServices.NormalizeArrayIndex(toTable4, i)].text = RuntimeServices.op_Addition(modelEditTextHeader[RuntimeServices.NormalizeArrayIndex(modelEditTextHeader, i)], (new StringBuilder(" ")).Append(((int)(modIdx+1))).Append("/").Append(((int)(max))).ToString());
		}
		// モデル更新はAPIを叩かずにローカルで行いたい
		int[] data = new int[(int)CharModel.PART_NUM];
		int[] toTable5 = data;
		// Face selection goes into part slot 5 and hair into slot 6; every other part stays 0.
		toTable5[RuntimeServices.NormalizeArrayIndex(toTable5, 5)] = currentModelSelection[0];
		int[] toTable6 = data;
		toTable6[RuntimeServices.NormalizeArrayIndex(toTable6, 6)] = currentModelSelection[1];
		mdl.LoadModels(data);
		// The motion is restarted on the freshly loaded parts before the colours are applied.
		PlayMotion(use_model_id,use_motion,false);
		mdl.changeColor(MaterialColorType.FACE, currentModelSelection[2]);
		mdl.changeColor(MaterialColorType.HAIR, currentModelSelection[3]);
		mdl.changeColor(MaterialColorType.EYE, currentModelSelection[4]);
	}

	#endregion

	// ■　ここから共通UI指定


	public void bottomIcon(System.Action handler)
	{
		// A non-null handler leaves only the return icon, in bottom slot 2; null just clears all
		// icons, which __confirm__ uses during registration.
		CommonPanelUI cpui = SystemProgram.GetCommonPanelUI();
		if (handler!=null) { 
			cpui.disableAllIcons(); 
			cpui.EnableBottomIcon(2, "icon_return", "戻る", handler);
		} else {
			cpui.disableAllIcons(); 
		}
	}


	public  void disableBottomIcon( )
	{
		CommonPanelUI cpui = SystemProgram.GetCommonPanelUI();
		cpui.disableAllIcons();
	}

	// ■ ここまで共通UI指定

	// ■ ここから魔改造部分（カメラ制御）
	private UnityEngine.Transform cameraTarget;

	/// <summary>
	/// With no target the camera stays where it is. Otherwise each frame covers 10% of the
	/// remaining distance and angle, so a gap of 10 units shrinks to 9 after one frame and to about
	/// 3.5 after ten. The easing therefore depends on frame rate.
	/// </summary>
	public override void  doUpdate(){
		UnityEngine.Transform t = cameraTarget;
		if (t == null) return;

		// Lowering rate slows the camera approach; 1 would snap straight to the target.
		float rate = 0.10f;
		cameraTransform.position = UnityEngine.Vector3.Lerp(cameraTransform.position, t.position, rate);
		cameraTransform.rotation = UnityEngine.Quaternion.Lerp(cameraTransform.rotation, t.rotation, rate);
	}
	// ■ ここまで魔改造部分（カメラ制御）

	public IEnumerator __start__()
	{
		// Prepares audio, the shared panel and the room background, then puts the camera at the
		// gender pose before moving to the Sylvia dialogue.
		UICamera.enableAll();
		// If no AudioSource is obtained, the whole bundle and BGM block is skipped.
		UnityEngine.AudioSource audioSource = ExtensionModule.SetComponent<UnityEngine.AudioSource>(this.gameObject);
		if (audioSource!=null)
		{
			// キャラメイク用バンドルロード
			ResourceLoader.LoadCharMakeBundles();
			while (!(ResourceLoader.IsCharMakeBundlesReady())) yield return null;
			// サウンドロード
			UnityEngine.AudioClip bgm = NMHBehaviour.loadAudioClip("bgm_sample_silence");
			if (bgm!=null)
			{
				// The clip is assigned before the bundles are released, so only the loaded clip
				// stays in use.
				audioSource.clip = bgm;
				audioSource.loop = true;
				audioSource.Play();
			}
			// サウンド以外解放
			ResourceLoader.UnloadCharMakeBundles();
		}
		// CommonPanelUI インスタンス作成待ち
		while (SystemProgram.GetCommonPanelUI()==null) yield return null;
		// The loop above guarantees this is non-null here.
		CommonPanelUI mainUI = SystemProgram.GetCommonPanelUI();
		mainUI.enable();
		// Waits one frame after enabling the panel before loading more bundles.
		yield return null;

		ResourceLoader.ForceToEnable();
		ResourceLoader.LoadMyRoomCharMakeBundles();
		while (!(ResourceLoader.IsMyRoomCharMakeBundlesReady())) yield return null;
		// Instantiated before its bundles are unloaded, which needs the load to be finished.
		UnityEngine.GameObject mini_room = NMHBehaviour.instantiateResource( "MyRoomBG" );
		ResourceLoader.UnloadMyRoomCharMakeBundles();
		// Places the room background at a fixed position and then at a fixed yaw.
		mini_room.transform.position = new UnityEngine.Vector3( (float)-2.45, (float)0, (float)-1.8);
		UnityEngine.Vector3 v3 = new UnityEngine.Vector3( (float)0, 102.0f, (float)0);
		UnityEngine.Vector3 v3tmp = v3;
		UnityEngine.Vector3 toTable =  v3;
		UnityEngine.Quaternion qtmp = mini_room.transform.rotation;
		// Quaternion is a struct, so the Euler angles are set on a copy and the copy is assigned
		// back to the transform.
		qtmp.eulerAngles = toTable;
		UnityEngine.Quaternion toTable1 = qtmp;
		mini_room.transform.rotation = toTable1;
		// カメラ初期位置
		cameraTransform.position = genderModeCameraTransform.position;
		cameraTransform.rotation = genderModeCameraTransform.rotation;
		// 全エフェクト消去(入室時)
		if (eraseAllEffectAtGo) EraseAllEffects();
		// 次に移る
		changeCurrent("__sylvia__","sylvia");
		yield break;
	}

	protected override string InitialState()
	{
		// The state name the scene player starts with.
		return "__start__";
	}

	public IEnumerator __sylvia__()
	{
		// Only in the editor are the common bundles loaded and awaited here before the dialogue is
		// created.
		if (UnityEngine.Application.isEditor)
		{
			ResourceLoader.LoadCommonBundles();
			while (!(ResourceLoader.IsCommonBundlesReady())) yield return null;
		}

		activateRoot(null);
		Sylvia syl = Sylvia.Create();
		// Plays six lines of dialogue; the loop below waits until the dialogue reports it is
		// finished, then the object is destroyed.
		syl.startText( new string[]{	"私はシルヴィア。",
										"米国暗殺者協会（UAA）の殺し屋ランキングに興味があるってアナタ本気？",
										"だってだってさ　今のところ最下位のダサダサの殺し屋だよ　最悪だよ？",
										"強くなくちゃ　ドン引きだよ",
										"それでも　殺るっていうなら",
										"ランカーに登録するところから　アナタの人生が　はじまるわ"});
		while (syl.IsFinished == false) yield return null;
		syl.destroyMe();

		// 全エフェクト消去(退室時)
		if (eraseAllEffectAtGo) EraseAllEffects();
		// 次に移る
		changeCurrent("__opening__","opening");
		yield break;
	}
	
	public IEnumerator __opening__()
	{
		// Hides panels and waits for the intro0 tutorial before showing the loading indicator.
		activateRoot(null);
		TutorialBase.Start("intro0");
		while (TutorialBase.IsBusy() == true) yield return null;
		
		CommonPanelUI cui = SystemProgram.GetCommonPanelUI();
		cui.startNowLoading();

		if ( 0.1f >0 ) yield return new UnityEngine.WaitForSeconds((float)0.1f);
		// Set by both callbacks, so the wait below ends whether the nickname request succeeds or
		// fails.
		bool  personLoaded =  false;
		// 名前を入れておく　
		OpenSocialUtil _osu = OpenSocialUtil.getInstance();
		// On success the nickname becomes the default name offered in __nameentry__; on failure
		// playername stays as it was.
		System.Action<object> _succ = r => {
			personLoaded = true;
			MbgaPersonData person = (r as MbgaPersonData);
			if (person!=null) playername = person.nickname;
		};
		System.Action<object> _fail = r => {
			personLoaded = true;
		};
		int _uid = OpenSocialUtil.viewer_id;
		ApiRequest _preq = _osu.makePersonApiRequest(_uid, new string[]{"nickname"}, _succ, _fail);
		_osu.addRequest(_preq);
		// モデル読み込み
		string a = "Character/chrPLCM001";
		int b = a.LastIndexOf("/");
		if (b>=0) a = a.Substring(b+1);
		int c = a.LastIndexOf(".");
		if (c>=0) a = a.Substring(0, c);
		a = RuntimeServices.Mid(a, 0, 6);
		if (a == "chrPLC")
		{
			LoadComponentModel(0, "Character/chrPLCM001");
		} else {
			LoadStandalone(0, "Character/chrPLCM001");
		}
		// Same test for the female model in slot 1: "chrPLCW001" also trims to "chrPLC".
		string d = "Character/chrPLCW001";
		int e = d.LastIndexOf("/");
		if (e>=0) d = d.Substring(e+1);
		int f = d.LastIndexOf(".");
		if (f>=0) d = d.Substring(0, f);
		d = RuntimeServices.Mid(d, 0, 6);
		if (d == "chrPLC")
		{
			LoadComponentModel(1, "Character/chrPLCW001");
		} else {
			LoadStandalone(1, "Character/chrPLCW001");
		}
		while (!(personLoaded)) yield return null;
		cui.endNowLoading();
		
		// 全エフェクト消去(退室時)
		if (eraseAllEffectAtGo) EraseAllEffects();
		// 次に移る
		changeCurrent("__gender__","gender");
		yield break;
	}
	
	//! 性別決定
	public IEnumerator __gender__()
	{
		//キャラ表示
		enableChar(0, true);
		// Shows both models side by side, each at its charPositions entry with its idle motion.
		ICharModel mdl = getChar(0);
		mdl.rootObject().transform.localPosition = charPositions[0].position;
		PlayMotion(0,manMotion,false);
		
		enableChar(1, true);
		mdl = getChar(1);
		mdl.rootObject().transform.localPosition = charPositions[1].position;
		PlayMotion(1,womanMotion,false);
		
		TutorialBase.Start("intro1");
		activateRoot(genderChoiseRoot);
		// Each gender handler records the choice and clears the guard before changing state, so a
		// second tap on either button does nothing.
		genderMaleBtn.init("男","",
			o => {
				if( modeChangeOk == true ) {
					SoundTable.play_charmakeGender();
					gender = Gender.MALE;
					modeChangeOk = false;
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__gender_ok__","gender_ok");
				}	
			}
		);
		
		genderFemaleBtn.init("女","",
			o => {
				if( modeChangeOk == true ) {
					SoundTable.play_charmakeGender();
					gender = Gender.FEMALE;
					modeChangeOk = false;
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__gender_ok__","gender_ok");
				}
			}
		);
		
		disableBottomIcon();

		cameraTarget = genderModeCameraTransform;
		modeChangeOk = true;
		// Returns no iterator; everything after setup happens in the button handlers.
		return null;
	}
	
	//! 決定申し送り
	public IEnumerator __gender_ok__()
	{
		// Ends the gender tutorial, keeps only the chosen model visible and sets its default
		// motion and camera pose.
		TutorialBase.Term();
		activateRoot(null);
		if (gender==Gender.MALE)
		{
			// デフォルト値
			use_model_id=0;
			use_motion="mot_create_male";
			enableChar(1,false);
		} else {
			// デフォルト値
			use_model_id=1;
			use_motion="mot_create_female";
			enableChar(0,false);
		}
		UnityEngine.Transform[] toTable = makingModeCameraTransform;
		// use_model_id is 0 or 1, picking the matching editing pose.
		cameraTarget = toTable[RuntimeServices.NormalizeArrayIndex(toTable, use_model_id)];

		// 全エフェクト消去(退室時)
		if (eraseAllEffectAtGo) EraseAllEffects();
		// 次に移る
		changeCurrent("__model__","model");
		return null;
	}
	
	//! モデル編集
	public IEnumerator __model__()
	{
		// Wires the five slot button pairs. The handlers read max, which is computed once when the
		// state starts.
		TutorialBase.Start("intro2");
		activateRoot(modelEditRoot);
		int[] max = getModelLimits();
		int i = 0;
		int _max;
		_max = currentModelSelection.Length;
		if (_max < 0) throw new System.ArgumentOutOfRangeException("max");
		for (;i<_max;i++)
		{
			// The forward step wraps: with max 3 the index goes 0, 1, 2, 0. The slot number
			// arrives boxed as param.
			modelEditBtn(i)[0].init("","",i,
				param => {
					SoundTable.play_charmakeEdit();
					int arrIdx = RuntimeServices.UnboxInt32(param);
					int[] toTable1 = currentModelSelection;
					int idx;
					idx = toTable1[RuntimeServices.NormalizeArrayIndex(toTable1, arrIdx)];
					// Assumes every limit is at least 1; with max 3 the last index is 2.
					if (idx < ((max[RuntimeServices.NormalizeArrayIndex(max, arrIdx)])-1)) idx = idx+1; else idx = 0;
					int[] toTable2 = currentModelSelection;
					toTable2[RuntimeServices.NormalizeArrayIndex(toTable2, arrIdx)] = idx;
					updateModelEditUI();
				}
			);
			// The back step wraps the other way: with max 3, 0 goes to 2.
			modelEditBtn(i)[1].init("","",i,
				param => {
					SoundTable.play_charmakeEdit();
					int arrIdx = RuntimeServices.UnboxInt32(param);
					int[] toTable3 = currentModelSelection;
					int idx;
					idx = toTable3[RuntimeServices.NormalizeArrayIndex(toTable3, arrIdx)];
					if (idx > 0) idx = idx-1; else idx = (max[RuntimeServices.NormalizeArrayIndex(max, arrIdx)])-1;
					int[] toTable4 = currentModelSelection;
					toTable4[RuntimeServices.NormalizeArrayIndex(toTable4, arrIdx)] = idx;
					updateModelEditUI();
				}
			);

			// Random.Range with int bounds excludes the upper bound, so each slot gets a value
			// from 0 to max minus 1.
			modelEditRandomBtn.init("ランダム","",
				o => {
					SoundTable.play_charmakeEdit();
					int j = 0;
					int _max_;
					_max_ = currentModelSelection.Length;
					if (_max_ < 0) throw new System.ArgumentOutOfRangeException("max");
					for (;j<_max_;j++)
					{
						int[] toTable5 = currentModelSelection;
						toTable5[RuntimeServices.NormalizeArrayIndex(toTable5, j)] = UnityEngine.Random.Range(0, max[RuntimeServices.NormalizeArrayIndex(max, j)]);
					}
					updateModelEditUI();
				}
			);

			// The confirm sound plays on every tap; only the guard decides whether the state
			// changes.
			modelEditDetermBtn.init("決定","",
				o => {
					SoundTable.play_charmakeEditOk();
					if (modeChangeOk == true) {
						modeChangeOk = false;
						// 全エフェクト消去(退室時)
						if (eraseAllEffectAtGo) EraseAllEffects();
						// 次に移る
						changeCurrent("__style_pre__","style_pre");
					}
				}
			);
		}
		
		// Draws the labels and model for the stored selection before the screen is armed.
		updateModelEditUI();
		
		// Back returns to the gender choice; modelSelection keeps this gender's edits.
		bottomIcon(
			() => {
				if (modeChangeOk)
				{
					modeChangeOk = false;
    				// 全エフェクト消去(退室時)
    				if (eraseAllEffectAtGo) EraseAllEffects();
					// 前のやつに
					changeCurrent("__gender__","gender");
				}
			}
		);
    	modeChangeOk = true;
		return null;
	}
	
	//! スタイル決定 前処理
	public IEnumerator __style_pre__()
	{
		// Hides panels, waits for the tutorial, then waits for UnloadUnusedAssets; yielding the
		// AsyncOperation resumes the coroutine once it completes.
		activateRoot(null);
		TutorialBase.Start("mod3-intro3-pre");
		while (TutorialBase.IsBusy() == true) yield return null;
		TutorialBase.EnableUI();
		UnityEngine.AsyncOperation rus = UnityEngine.Resources.UnloadUnusedAssets();
		yield return rus;
		// 全エフェクト消去(退室時)
		if (eraseAllEffectAtGo) EraseAllEffects();
		// 次に移る
		changeCurrent("__style__","style");
		yield break;
	}

	//! スタイル決定
	public IEnumerator __style__()
	{
		// Each of the three style buttons sets style and goes to name entry; the chosen value is
		// later shown with style.ToString() and sent as job.
		styleChoiseBtn[0].init("アサシン","ビームカタナを得意とする斬撃スタイル",
			o => {
				if( modeChangeOk == true ) {
					modeChangeOk = false;
					SoundTable.play_charmakeStyle();
					style = Style.ASSASSIN;
					// 全エフェクト消去(退室時)
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__nameentry__","nameentry");
				}
			}
		);

		styleChoiseBtn[1].init("ヒットマン","ビームガンを得意とする射撃スタイル",
			o => {
				if( modeChangeOk == true ) {
					modeChangeOk = false;
					SoundTable.play_charmakeStyle();
					style = Style.HITMAN;
					// 全エフェクト消去(退室時)
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__nameentry__","nameentry");
				}
			}
		);

		styleChoiseBtn[2].init("グラップラー","ビームナックルを得意とする掴撃スタイル",
			o => {
				if( modeChangeOk == true ) {
					modeChangeOk = false;
					SoundTable.play_charmakeStyle();
					style = Style.GRAPPLER;
					// 全エフェクト消去(退室時)
					if (eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__nameentry__","nameentry");
				}
			}
		);

		// Back re-enters __model__, which reads the limits again and re-wires the slot buttons.
		bottomIcon(
			() => {
				if( modeChangeOk == true ) {
					modeChangeOk = false;
					// 全エフェクト消去(退室時)
					if (eraseAllEffectAtGo) EraseAllEffects();
					// 前のやつに
					changeCurrent("__model__","model");
				}
			}
		);
		
		TutorialBase.Start("intro3");
		// The panel is shown and the guard armed only after all handlers are set.
		activateRoot(styleChoiseRoot);
		modeChangeOk = true;
		return null;
	}

	//! 名前入力
	public IEnumerator __nameentry__()
	{
		TutorialBase.Start("intro4");
		// Pre-fills the field with playername, which holds the nickname or an earlier entry, or
		// shows the length hint when it is empty.
		activateRoot(nameEntryRoot);
		// 前回の値をセットされてるかどうか
		if (string.IsNullOrEmpty(playername)) {
			nameEntryUIInput.text = string.Empty;
			nameEntryInfoMessage.text = "全角６文字まで";
		} else {
			nameEntryUIInput.text = playername;
			nameEntryInfoMessage.text = playername;
		}
		
		nameEntryDetermBtn.init("決定","",
			o => {
				SoundTable.play_charmakeNameOk();
				// Stores the raw field text; __namecheck__ validates it next.
				playername = nameEntryUIInput.text;
				// 全エフェクト消去(退室時)
				if (eraseAllEffectAtGo) EraseAllEffects();
				// 次に移る
				changeCurrent("__namecheck__","namecheck");
			}
		);
		
		// エラーメッセージクリア
		nameEntryErrorMessage.text = string.Empty;
		// Typing clears the guard so the back icon is ignored until a submit re-arms it.
		nameEntryUIInput.InputStartHandler = 
			s => modeChangeOk = false
		;
		nameEntryUIInput.SubmitHandler = 
			s => {
				modeChangeOk = true;
				// Submit stores the text passed through TrimW with 40 into both the field and the
				// info label.
				nameEntryUIInput.text = ExtensionModule.TrimW(s, 40);
				nameEntryInfoMessage.text = ExtensionModule.TrimW(s, 40);
			}
		;
		
		bottomIcon(
			() => {
				if( modeChangeOk == true ) {
					modeChangeOk = false;
					// 全エフェクト消去(退室時)
					if (eraseAllEffectAtGo) EraseAllEffects();
					// 前のやつに
					changeCurrent("__style__","style");
				}
			}
		);
		
		modeChangeOk = true;
		return null;
	}

	//! 名前フィルタ
	public IEnumerator __namecheck__()
	{
		// A failed local check shows a popup whose callback returns to name entry, and this state
		// ends.
		if (SysaTra.SysaTraModule.IsValidMobagePlayerName( playername ) == false)
		{
			PopupBoard brd = PopupBoard.CommunicationError("名前は全角６文字までです",
			        () => {
						// 全エフェクト消去(退室時)
						if (eraseAllEffectAtGo) EraseAllEffects();
						// 前のやつに
			        	changeCurrent("__nameentry__","nameentry"); }
		    );
			brd.Title = "名前が無いか長過ぎます";
			yield break;
		}

		// 以下エディタではやらない
		if (UnityEngine.Application.isEditor)
		{
			// 全エフェクト消去(退室時)
			if (eraseAllEffectAtGo) EraseAllEffects();
			// 次に移る
			changeCurrent("__confirm__","confirm");
			yield break;
		}

		OpenSocialUtil osu = OpenSocialUtil.getInstance();
		// Holds 0 while pending, 1 if the server result is truthy, 2 if it is falsy, and -1 on
		// request failure; the loop waits while it is 0.
		int checkResult = 0;
		System.Action<object> succ = o => {
			if (RuntimeServices.ToBool(o)) checkResult = 1; else checkResult = 2;
		};
		System.Action<object> fail = o => {
			checkResult = -1;
		};
		ApiRequest r = osu.makeNGWordApiRequest(playername, succ,fail);
		osu.addRequest(r);
		while (checkResult == 0) yield return null;

		if (checkResult == 1)
		{
			// 全エフェクト消去(退室時)
			if (eraseAllEffectAtGo) EraseAllEffects();
			// 次に移る
			changeCurrent("__confirm__","confirm");
		} else if (checkResult==2) {
			PopupBoard popup = PopupBoard.CommunicationError("名前を再入力してください",
			        () => {
						// 全エフェクト消去(退室時)
						if (eraseAllEffectAtGo) EraseAllEffects();
						// 前のやつに
			        	changeCurrent("__nameentry__","nameentry"); }
		    );
			popup.Title = "好ましくない名前です";
		} else {
			// For a request failure the popup keeps its default title but still returns to name
			// entry.
			PopupBoard popup = PopupBoard.CommunicationError("名前を再入力してください",
			        () => {
						// 全エフェクト消去(退室時)
						if (eraseAllEffectAtGo) EraseAllEffects();
						// 前のやつに
			        	changeCurrent("__nameentry__","nameentry"); }
		    );
		}
	}

	//! 見た目チェック
	public IEnumerator __confirm__()
	{
		// Renders the chosen model's avatar, waits for the result callback, and keeps the texture
		// and PNG in CurrentUIData.
		activateRoot(null);
		CharModel mdl = (getChar(use_model_id) as CharModel);
		AvatarRenderingProcessor arp = AvatarRenderingProcessor.Instance();
		AvatarRenderingProcessor.Result renderResult =  null;
		// The third argument is true for a male avatar, meaning any gender other than FEMALE.
		arp.startRendering( mdl, style, (gender == Gender.FEMALE)==false, 
			r => renderResult = r
		);
		while (renderResult == null) yield return null;

		// テクスチャを保持しておく
		CurrentUIData cud = CurrentUIData.Instance();
		cud.MyAvatarTexture = renderResult.texture;
		cud.MyAvatarPng = renderResult.pngData;
		
		TutorialBase.Start("intro5");
		activateRoot(resultBoardRoot);

		// Setアクティブ前しかNGUIのコンポーネントがアクティブにならないのでキック
		NMHBehaviour.resetNGUIComponents(resultBoardRoot);
		// 申込書を決定ボードに代用
		resultBoard.Title = "UAAランカー契約書";
		resultBoard.SetSubTitle(0, "Name");
		resultBoard.SetSubText(0, playername);
		resultBoard.SetSubTitle(1, "Sex");
		// The board shows name, sex and style as they will be sent for registration.
		resultBoard.SetSubText( 1, gender==Gender.MALE?"男":"女");
		resultBoard.SetSubTitle(2, "Style");
		resultBoard.SetSubText( 2, style.ToString());
		// アバターサムネイルセット
		cud.setPlayerAvatarIcon(resultBoard._icon);
		resultBoard.SetButton(0, "契約",
			o => {
				if( modeChangeOk == true ) {
					modeChangeOk = false;

					// Clears the bottom icons so no back press is possible during registration.
					bottomIcon(null);
					// 全エフェクト消去(退室時)
					if (eraseAllEffectAtGo) EraseAllEffects();
					// 登録処理へ
					changeCurrent("__the_end__","the_end");
				}

			}
		);
		
		bottomIcon(
			() => {
				if( modeChangeOk == true ) {
					modeChangeOk = false;
					// 全エフェクト消去(退室時)
					if (eraseAllEffectAtGo) EraseAllEffects();
					// 前のやつに
					changeCurrent("__nameentry__","nameentry");
				}
			}
		);
    	
		modeChangeOk = true;
	}

	//! アバター登録して終了
	public IEnumerator __the_end__()
	{
		// Copies gender, style and the five slot indices into the avatar, keeps it in UserData,
		// then builds the registration request from that avatar.
		SysaTra.APIRespAvatart avtr = new SysaTra.APIRespAvatart();
		avtr.sex = (int)gender;
		avtr.job = (int)style;
		avtr.FaceModel = currentModelSelection[0];
		avtr.HairModel = currentModelSelection[1];
		avtr.SkinColor = currentModelSelection[2];
		avtr.HairColor = currentModelSelection[3];
		avtr.EyeColor = currentModelSelection[4];
		UserData.Instance().avatar = avtr;

		CommonPanelUI cui = SystemProgram.GetCommonPanelUI();
		cui.startNowLoading();

		SyretixAvatarObject avobj = new SyretixAvatarObject();
		avobj.sex = avtr.sex;
		avobj.face = avtr.face;
		avobj.hair = avtr.hair;
		avobj.body = avtr.body;
		avobj.eye = avtr.eye;
		avobj.job = avtr.job;
		bool registDone =  false;
		bool registFailed =  false;
		SyretixUserRegistApiArgs registArgs = new SyretixUserRegistApiArgs();
		registArgs.name = playername;
		registArgs.avatar = avobj;
		System.Action<SyretixApiResponse> succ = respbody => {
				SysaTra.APIRespUserRegist resp = new SysaTra.APIRespUserRegist(respbody.result);
				// Status 0 merges the three response sections into UserData, each in its own try
				// so a missing key does not block the others; any other status shows a fatal popup
				// and marks failure.
				switch (respbody.status)
				{
					case 0:
						UserData ctxt = UserData.Instance();
						try
						{
							JsonData pu = respbody.result["playerUpdate"];
							if (null != pu) ctxt.updatePlayerUpdate(pu);
						}
						catch (Exception) { }
						try
						{
							string ui =  "userRegist";
							// Because ui is fixed to "userRegist", this check always passes and
							// the player data is always applied.
							if (ui!="profileGet" && ui!="battleStart" && ui!="battleEnter")
							{
								JsonData pl = respbody.result["player"];
								if (null != pl) ctxt.updatePlayer(pl);
							}
						}
						catch (Exception) { }
						try
						{
							JsonData u2 = respbody.result["userUpdate"];
							if (null != u2) ctxt.updatePlayerUpdate(u2);
						}
						catch (Exception) { }
						break;
					default:
						registFailed = true;
						PopupBoard brd = PopupBoard.FatalError("通信エラー", "起動しなおしてください");
						break;
				}
				registDone = true;
		};
		// On transport failure a fatal popup asks for a restart. registDone is still set so the
		// wait loop below ends.
		System.Action<OsaError> fail = errcode => {
					PopupBoard brd = PopupBoard.FatalError("通信エラー", "起動しなおしてください");
					registDone = true;
					registFailed = true;
		};
		SyretixApi.userRegist( registArgs, succ, fail );
		while (!(registDone)) yield return null;
		// On failure the coroutine stops here, leaving the fatal popup shown.
		if (registFailed) yield break;

		// initからチュートリアル開始
		TutorialBase.Term();
		// キャラクター向け再構築が必要なのでGameInitAPIを再コール
		SyretixGameInitApiArgs args = new SyretixGameInitApiArgs();
		// The wait below ends only when onInitSuccess sets gameInitOk; onInitError shows a popup
		// and leaves the flag false.
		SyretixApi.gameInit(args, onInitSuccess, onInitError);
		while( gameInitOk == false ) yield return null;
		
		// アリーナへ
		SystemProgram.ChangeScene( "s_after_charmake" );
	}
	
	/// <summary>
	/// Set only by onInitSuccess; it releases the wait in __the_end__.
	/// </summary>
	private bool gameInitOk = false;

	public void onInitSuccess(SyretixApiResponse response)
	{
		// The login context is updated before the flag is set, so it is current when the scene
		// changes.
		LoginContext ctxt = LoginContext.Instance();
		ctxt.updateFromGameInitResponse(response);
		gameInitOk = true;
	}

	public void onInitError(OsaError error)
	{
		PopupBoard brd = PopupBoard.FatalError("通信エラー", "起動しなおしてください");
	}
}
