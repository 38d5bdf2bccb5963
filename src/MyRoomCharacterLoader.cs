/*
 * Loads and shows one character model for a room scene, either the user's own avatar or a selected
 * friend's. Each load request builds a Req, is skipped when isSame matches the current request or
 * a load is already running, and otherwise runs loadAvatarMain. That coroutine waits for motion
 * bundles, creates the model, parents and poses it, then waits for weapon bundles and applies
 * equipment. The nowSetupAvatar flag and _currentReq are shared state. Cancelling a request makes
 * the coroutine destroy its model at the next check.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using SysaTra;

[System.Serializable]
public class MyRoomCharacterLoader : NMHBehaviour {
	[System.NonSerialized]
	private static MyRoomCharacterLoader _instance = null;
	[System.NonSerialized]
	private static string OBJNAME = "__MyRoomCharacterLoader__";
	public Vector3 myRoomManPosition = new Vector3(0f, 0f, 0f);
	public Vector3 myRoomManRotate = new Vector3(0f, 0f, 0f);
	public string manMot0 = "mot_myroom_sofa_loop";
	public string manMot1 = "mot_myroom_sofa_loop";
	public string manMot2 = "mot_myroom_sofa_loop";
	public string womanMot0 = "mot_myroom_sofa_loop";
	public string womanMot1 = "mot_myroom_sofa_loop";
	public string womanMot2 = "mot_myroom_sofa_loop";
	/// <summary>
	/// Goes through Instance(), so reading this creates the loader if none exists; it yields null
	/// unless the current request is the player's.
	/// </summary>
	public static CharModel CurrentPlayerChar {
		get {
			MyRoomCharacterLoader self_ = Instance();
			return self_.currentPlayerChar();
		}
	}
	/// <summary>
	/// Any gender other than MALE uses the woman clips; a style outside the three listed falls back
	/// to the fixed sofa loop.
	/// </summary>
	public string motion (Gender g, Style s) {
		if (g == Gender.MALE) {
			switch (s) {
				case Style.ASSASSIN: return manMot0;
				case Style.HITMAN: return manMot1;
				case Style.GRAPPLER: return manMot2;
				default: return "mot_myroom_sofa_loop";
			}
		}
		else {
			switch (s) {
				case Style.ASSASSIN: return womanMot0;
				case Style.HITMAN: return womanMot1;
				case Style.GRAPPLER: return womanMot2;
				default: return "mot_myroom_sofa_loop";
			}
		}
	}
	/// <summary>
	/// Creates the loader lazily on a new GameObject named OBJNAME; OnDestroy clears _instance, so
	/// the next call builds a fresh object.
	/// </summary>
	public static MyRoomCharacterLoader Instance() {
		if (_instance == null) {
			GameObject go = new GameObject();
			go.name = OBJNAME;
			_instance = go.SetComponent<MyRoomCharacterLoader> ();
			if (!(_instance != null)) throw new AssertionFailedException("_instance != null");
		}
		return _instance;
	}
	
	/// <summary>
	/// Finds the scene object named "3D", creating and tagging it if absent; loaded models are
	/// attached under it.
	/// </summary>
	public GameObject charParentObj() {
		GameObject obj_ = GameObject.Find("3D");
		if (obj_ == null) {
			obj_ = new GameObject("3D");
			obj_.tag = "Tag3D";
		}
		return obj_;
	}
	
	public void OnDestroy() {
		_instance = null;
	}
	public CharModel currentPlayerChar() {
		if (_currentReq != null && _currentReq.isPlayer) {
			return _currentReq.CurrentChar;
		}
		return null;
	}
	[System.Serializable]
	public class Req {
		[System.NonSerialized]
		private static int s_id = 1;
		private CharModel _currentChar = null;
		public int id;
		public bool isPlayer;
		public SysaTra.APIRespAvatart avtr;
		public SysaTra.APIRespEquipment[] eqs;
		public bool canceled;
		/// <summary>
		/// Setting a model also renames its GameObject after this request's id.
		/// </summary>
		public CharModel CurrentChar {
			get {
				return _currentChar;
			}
			set {
				_currentChar = value;
				if (_currentChar != null) {
					_currentChar.gameObject.name = "MyRoomChar:" + id;
				}
			}
		}
		public Req() {
			id = s_id = s_id+1;
		}
		/// <summary>
		/// The canceled flag is what loadAvatarMain polls between steps, and any model already
		/// handed over is destroyed here.
		/// </summary>
		public void cancel() {
			canceled = true;
			if (_currentChar != null) {
				_currentChar.DestroyMe();
			}
			_currentChar = null;
		}
		public void show() {
			if (_currentChar != null && !canceled) _currentChar.enable();
		}
		public void hide() {
			if (_currentChar != null && !canceled) _currentChar.disable();
		}
		/// <summary>
		/// Identical avatar and equipment references count as same, even when both are null;
		/// otherwise a null on either side counts as different. After that it compares six avatar
		/// fields, the array lengths, and the first item for equipment types 2 to 8. An empty slot
		/// on either side counts as a difference, so two sets that both lack type 5 are not the
		/// same.
		/// </summary>
		public bool isSame(Req req) {
			if (req == null) return false;
			if (req.avtr==avtr && eqs==req.eqs) {
				return true;
			}
			if (avtr == null || eqs == null || req.avtr == null || req.eqs == null) {
				return false;
			}
			if (req.avtr.sex != avtr.sex) return false;
			if (req.avtr.FaceModel != avtr.FaceModel) return false;
			if (req.avtr.HairModel != avtr.HairModel) return false;
			if (req.avtr.SkinColor != avtr.SkinColor) return false;
			if (req.avtr.HairColor != avtr.HairColor) return false;
			if (req.avtr.EyeColor != avtr.EyeColor) return false;
			if (eqs.Length != req.eqs.Length) return false;
			 for ( int i = 2,  second = 8;  i <= second; ++i ) {
				APIRespEquipment one = null;
				APIRespEquipment two = null;
				one = eqs.firstSlotEquipment((EquipmentType)i);
				two = req.eqs.firstSlotEquipment((EquipmentType)i);
				if (one == null || two == null || one.master_id != two.master_id) {
					return false;
				}
			}
			return true;
		}
	}
	public bool loadPlayerAvatar() {
		return loadPlayerAvatar(ScreenEquipTop.CachedEquips);
	}
	/// <summary>
	/// Returns true only when a new load was started, and false when the request matches the
	/// current one or a load is already running.
	/// </summary>
	public bool loadPlayerAvatar(SysaTra.APIRespEquipment[] eqs) {
		UserData userData = UserData.Instance();
		Req req = new Req();
		req.avtr = userData.avatar;
		req.eqs = eqs;
		req.isPlayer = true;
		if(!req.isSame(_currentReq)&&!nowSetupAvatar) {
			StartCoroutine(loadAvatarMain(req));
			return true;
		}
		return false;
	}

	/// <summary>
	/// isPlayer stays false here, so CurrentPlayerChar returns null while a friend's model is
	/// current.
	/// </summary>
	public void loadFriendAvatar() {
		CurrentUIData uidata = CurrentUIData.Instance();
		SysaTra.APIRespProfileGet profile = uidata.LastSelectedFriendProfile;
		Req req = new Req();
		req.avtr = profile.player.avatar;
		req.eqs = profile.equipList;
		if(req.isSame(_currentReq)||nowSetupAvatar) {
			return;
		}
		StartCoroutine(loadAvatarMain(req));
	}
	private IEnumerator loadAvatarMain(Req req) {
		if (nowSetupAvatar || req == null) yield break;
		
		nowSetupAvatar = true;
		int rtnid = routineID = routineID + 1;
		// The previous request is cancelled, and its model destroyed, before the new one becomes
		// current.
		if (_currentReq!=req) cancelCurrentReq();
		_currentReq = req;
		SysaTra.APIRespAvatart avtr= req.avtr;
		SysaTra.APIRespEquipment[] eqs = req.eqs;
		if (avtr == null) throw new AssertionFailedException("avtr != null");
		// A null equipment list is loaded as no equipment.
		if (eqs == null) {
			eqs = new SysaTra.APIRespEquipment[0];
		}

		ResourceLoader.LoadCharMotionBundles();
		while(!ResourceLoader.IsCharMotionBundlesReady()) { yield return null; }
		CharModel cmdl = CharModel.CreateAvatar(avtr, eqs);
		// When creation fails, _currentReq still points at this request, which never receives a
		// model.
		if (cmdl == null) {
			ResourceLoader.UnloadCharMotionBundles();
			nowSetupAvatar = false;
			yield break;
		}
		cmdl.gameObject.name = "MyRoomChar" + req.id;

		// The wait also ends on cancel, so a cancelled request does not block until its model is
		// ready.
		while(!cmdl.isReady() && !req.canceled) { yield return null; }
		
		//キャンセルされていた場合
		if (req.canceled) {
			cmdl.DestroyMe();
			ResourceLoader.UnloadCharMotionBundles();
			nowSetupAvatar = false;
			yield break;
		}
		
		GameObject _modelParent = charParentObj();
		_modelParent.AddChild(cmdl.rootObject());
		cmdl.transform.position = myRoomManPosition;
		cmdl.transform.eulerAngles = myRoomManRotate;
		cmdl.PlayAnimation(motion((Gender)avtr.sex, (Style)avtr.job), false);

		// Motion bundles are released once the animation has started; weapon bundles are held only
		// around the equipment step.
		ResourceLoader.UnloadCharMotionBundles();
		
        if(req.canceled) {
            cmdl.DestroyMe();
            nowSetupAvatar = false;
            yield break;
		}
        
		ResourceLoader.LoadCharWeaponBundles();
		while(!ResourceLoader.IsCharWeaponBundlesReady()) { yield return null; }

        if(req.canceled) {
            cmdl.DestroyMe();
            ResourceLoader.UnloadCharWeaponBundles();
            nowSetupAvatar = false;
            yield break;
		}

		//装備着替え
		cmdl.setupWeaponEquipments(eqs, (Style)avtr.job);

		ResourceLoader.UnloadCharWeaponBundles();

		// The model is handed to the request only if it survived every cancel check.
		if (req.canceled) {
			cmdl.DestroyMe();
		} else {
			req.CurrentChar = cmdl;
		}
		nowSetupAvatar = false;
		yield return null;
	}
	[System.NonSerialized]
	static int routineID = 0;
	private void cancelCurrentReq() {
		if(_currentReq != null) _currentReq.cancel();
		_currentReq = null;
	}
	/// <summary>
	/// Show and hide do nothing for a cancelled request or one without a model.
	/// </summary>
	public void show() {
		if (_currentReq != null) _currentReq.show();
	}
	public void hide() {
		if (_currentReq != null) _currentReq.hide();
	}
	public bool IsLoading { get { return this.nowSetupAvatar; } }
	public Req CurrentReq { get { return this._currentReq; } }
	bool nowSetupAvatar = false;
	Req _currentReq = null;
}
