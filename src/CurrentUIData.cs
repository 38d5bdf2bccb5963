/*
 * Shared lobby-UI state on one persistent GameObject: the player's avatar texture and PNG bytes,
 * the atlases built to show avatar textures on UISprites, and stored SysaTra responses for PvP,
 * friend selection and wishes. setAvatarIcon derives crop ratios from a sprite's local scale and
 * passes them to createAvatarTextureAtlas. That method builds a one-sprite UIAtlas cropped around
 * the texture's centre and records it so that clearAllAvatarAtlases can destroy it. The friend
 * profile and friend player are set as a pair, which keeps them consistent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// ロビーUI生成に必要な情報
/// </summary>
[Serializable]
public class CurrentUIData : NMHBehaviour {
	/// <summary>
	/// 本オブジェクトの名前
	/// </summary>
	[NonSerialized()]
	protected static string OBJNAME	= "__CurrentUIData__";
	
	/// <summary>
	/// Owned by this object; replacing it through MyAvatarTexture destroys the previous texture.
	/// </summary>
	private Texture2D		_myAvatarTexture;	// プレイヤーのアバター画像
	private byte[]			_myAvatarPng;		// プレイヤーのアバター画像（PNG）

	/// <summary>
	/// Each atlas's single sprite gets this name, and setAvatarIcon selects the sprite by the same
	/// name, so the two must match.
	/// </summary>
	[NonSerialized()]
	public static string	AVATAR_SPRITE_NAME = "avatar";	// アバターが使用するスプライト名
	
	/// <summary>
	/// Every atlas built by createAvatarTextureAtlas is recorded here so that clearAllAvatarAtlases
	/// can destroy it.
	/// </summary>
	private List<UIAtlas>	_avatarAtlasList = new List<UIAtlas>();


	public Texture2D MyAvatarTexture {
		get {
			return _myAvatarTexture;
		}
		// Destroys the old texture before storing the new one, so callers must stop using the
		// previous texture once they assign a new value; errors from Destroy are ignored.
		set {
			if(_myAvatarTexture != null) {
				try {
					// アバターのTextureは自作なので確実に削除する
					UnityEngine.Object.Destroy(_myAvatarTexture);
				} catch (Exception) {}
			}
			_myAvatarTexture = value;
		}
	}
	public byte[] MyAvatarPng {
		get { return _myAvatarPng;}
		set { _myAvatarPng = value;}
	}

	/// <summary>
	/// Setting null goes through the MyAvatarTexture setter and so destroys the current texture;
	/// the PNG bytes are simply dropped.
	/// </summary>
	public void clearMyAvatar() {
		CurrentUIData d = this;
		d.MyAvatarTexture = null;
		d.MyAvatarPng = null;
	}

	/// <summary>
	/// 全身が写っているプレイヤーのアバター画像用の
	/// スプライトアトラスを生成して返す
	/// </summary>
	/// <returns>The texture atlas.</returns>
	public UIAtlas createAvatarTextureAtlas() {
		CurrentUIData d = this;
		// Ratios of 1 mean no trimming, so the whole texture becomes the sprite.
		return d.createAvatarTextureAtlas(1, 1);
	}
	
	/// <summary>
	/// プレイヤーのアバター画像用の
	/// スプライトアトラスを生成して返す
	/// テクスチャは中央から指定された比で切り取られる
	/// (横が長めなら横幅を切り取る、縦が長めなら縦幅を切り取る)
	/// w=1でトリミングなしを示し、これより大きくきることはない
	/// </summary>
	/// <returns>The texture atlas.</returns>
	/// <param name="w">Trimming by w rate</param>
	/// <param name="h">Trimming by h rate</param>
	public UIAtlas createAvatarTextureAtlas(float w, float h) {
		CurrentUIData d = this;
		return d.createAvatarTextureAtlas(_myAvatarTexture, w, h);
	}
	
	/// <summary>
	/// アバター画像用の
	/// スプライトアトラスを生成して返す
	/// テクスチャは中央から指定された比で切り取られる
	/// (横が長めなら横幅を切り取る、縦が長めなら縦幅を切り取る)
	/// w=1でトリミングなしを示し、これより大きくきることはない
	/// </summary>
	/// <returns>The texture atlas.</returns>
	/// <param name="avatarTex">avatar data</param>
	/// <param name="w">Trimming by w rate</param>
	/// <param name="h">Trimming by h rate</param>
	public UIAtlas createAvatarTextureAtlas(Texture2D avatarTex, float w, float h) {
		// A missing texture yields null and creates no material or GameObject.
		if(avatarTex == null) return null;
		
		// 比は1まで
		w = (w>1)? 1:w;
		h = (h>1)? 1:h;
		
		// 新規アトラスマテリアル
		Shader shader = Shader.Find("Unlit/Transparent Colored");
		// A new material is made on every call, with the avatar texture as its main texture.
		Material m = new Material(shader);
		m.mainTexture = avatarTex;

		// 新規アトラスを生成
		GameObject	go = new GameObject("<avatar texture atlas>");
		UIAtlas		result = ExtensionModule.SetComponent<UIAtlas>(go);
		result.material = m;
		
		// 新規スプライトを作る
		int tex_w = avatarTex.width;
		int tex_h = avatarTex.height;
		// Crop size in pixels, centred by the offsets below. Example: a 200×100 texture with w=0.5
		// and h=1 gives cut 100×100 at x=50, y=0, a centred square.
		float cut_w = tex_w * w; 
		float cut_h = tex_h * h; 
		float x	= (tex_w - cut_w)/2;
		float y	= (tex_h - cut_h)/2;
		
		UIAtlas.Sprite sp = new UIAtlas.Sprite();
		sp.name = AVATAR_SPRITE_NAME;
		// Outer and inner share the same rect, so the sprite has no border.
		sp.outer =
		sp.inner = new Rect(x, y, cut_w, cut_h);

		// 新規アトラスに登録する
		result.sprites.Add(sp);

		// 新規の生成アトラスを登録する
		_avatarAtlasList.Add(result);

		return result;
	}
	
	
	/// <summary>
	/// プレイヤーのアイコンを設定する
	/// </summary>
	public UIAtlas setPlayerAvatarIcon(UISprite s) {
		CurrentUIData d = this;
		return d.setAvatarIcon(s, _myAvatarTexture);
	}
	
	/// <summary>
	/// 指定されたアイコンにアバター画像を設定する
	/// </summary>
	public UIAtlas setAvatarIcon(UISprite s, Texture2D avatarTex) {
		CurrentUIData d = this;
		if(s == null) return null;
		
		// アバターのScaleからトリミング比率を逆算
		float localW = s.gameObject.transform.localScale.x;
		float localH = s.gameObject.transform.localScale.y;
		float trimW;
		float trimH;
		// The shorter local axis is cropped to the sprite's aspect. Example: scale x=60, y=120
		// gives trimW 0.5, trimH 1, which halves the texture width. Equal scales take the else
		// branch and leave both ratios at 1.
		if(localW < localH) {
			trimW = localW / localH;
			trimH = 1;
		} else {
			trimW = 1;
			trimH = localH / localW;
		}
		
		// 生成されたTextureをテクスチャパックに包んでから、
		// Spriteに設定する
		UIAtlas atlas = d.createAvatarTextureAtlas(avatarTex, trimW, trimH);
		
		s.atlas		= atlas;
		s.spriteName = AVATAR_SPRITE_NAME;

		// Z位置を手前に設定する
		int depth = -1;
		Vector3 pos = s.gameObject.transform.position;
		pos.z = depth;
		s.gameObject.transform.position = pos;
		
		return atlas;
	}
	
	/// <summary>
	/// 生成されたスプライトアトラスをすべて削除する
	/// </summary>
	public void clearAllAvatarAtlases() {
		// Entries whose atlas is already gone are skipped by the Unity null check, and exceptions
		// from Destroy are ignored.
		foreach(UIAtlas a in _avatarAtlasList) {
			try {
				if(a != null) Destroy(a.gameObject);
			} catch (Exception) {}
		}
		ExtensionModule.ClearAndTrim<UIAtlas>(_avatarAtlasList);
	}
		
	
	/// <summary>
	/// Stored PvP responses, kept until overwritten; only the target collection has a separate
	/// clear method.
	/// </summary>
	private SysaTra.APIRespPlayerObject	_pvpSelectedOpponent;
	private SysaTra.APIRespCollection	_pvpTargetCollection;

	public SysaTra.APIRespPlayerObject PvpSelectedOpponent {
		get { return _pvpSelectedOpponent;}
		set { _pvpSelectedOpponent = value;}
	}
	public void clearPvpTargetCollection() {
		_pvpTargetCollection = null;
	}
	
	public SysaTra.APIRespCollection PvpTargetCollection {
		get { return _pvpTargetCollection;}
		set { _pvpTargetCollection = value;}
	}
	
	private SysaTra.APIRespPvpPre	_pvpPreResp;
	public SysaTra.APIRespPvpPre PvpPreResp {
		get { return _pvpPreResp;}
		set { _pvpPreResp = value;}
	}

	private SysaTra.APIRespPvpEnd _pvpEndResp;
	public SysaTra.APIRespPvpEnd PvpEndResp {
		get { return _pvpEndResp;}
		set { _pvpEndResp = value;}
	}
	
 	private SysaTra.APIRespProfileGet		_lastSelectedFriendProfile = null;
  	public SysaTra.APIRespProfileGet LastSelectedFriendProfile {
		get {return _lastSelectedFriendProfile;}
 	}
	
	private SysaTra.APIRespPlayerObject		_lastSelectedFriend = null;
	public SysaTra.APIRespPlayerObject LastSelectedFriend {
		get { return _lastSelectedFriend;}
	}
	
	/// <summary>
	/// Returns 0 when no friend is selected.
	/// </summary>
	public int LastSelectedFriendID {
		get {return (_lastSelectedFriend==null)
				? 0
				: _lastSelectedFriend.id;
		}
	}

	/// <summary>
	/// A null response is ignored and the previous selection stays. The player is taken from the
	/// profile so that both fields describe the same friend.
	/// </summary>
	public void setLastSelectedFriendProfile(SysaTra.APIRespProfileGet r) {
		if(r == null) return;
		
		_lastSelectedFriendProfile = r;
		_lastSelectedFriend = r.player;
	}
	
	public void setLastSelectedFriend(SysaTra.APIRespPlayerObject d) {
		if(d == null) return;
		
		// The profile is cleared, so isAlreadyFriend returns false until a profile is set.
		_lastSelectedFriendProfile = null;
		_lastSelectedFriend = d;
	}

	public void resetLastSelectedFriend() {
		_lastSelectedFriendProfile = null;
		_lastSelectedFriend = null;
	}
	
	/// <summary>
	/// True only when a profile is held and its is_friend flag is set.
	/// </summary>
	public bool isAlreadyFriend() {
		bool result = _lastSelectedFriendProfile != null;
		if(result) {
			result = _lastSelectedFriendProfile.is_friend;
		}
		return result;
	}
	
	static public bool IsAlreadyFriend() {
		// Goes through Instance(), so it creates the shared object if it does not exist yet.
		CurrentUIData d = CurrentUIData.Instance();
		return d.isAlreadyFriend();
	}
	
	/// <summary>
	/// The wish array and selected slot index are stored as given; no bounds check ties the slot to
	/// the array length.
	/// </summary>
	private SysaTra.APIRespWantItem[]		_currentSelectingWishes = null;
	private int						_currentSelectingWishSlot;
	public SysaTra.APIRespWantItem[] CurrentSelectingWishes {
		get {return _currentSelectingWishes;}
		set {_currentSelectingWishes = value;}
	}
	public int CurrentSelectingWishSlot {
		get {return _currentSelectingWishSlot;}
		set {_currentSelectingWishSlot = value;}
	}

	public void Start() {
	}
		
	public void Update() {
	}
	
	// ===
	// Instance
	// ===
	[NonSerialized()]
	static private CurrentUIData __instance;
	
	static public bool Exist() {
		return (GameObject.Find("/" + OBJNAME) != null);
	}

	/// <summary>
	/// Lazily finds or creates the root object, keeps it across scene loads, and caches the
	/// component in __instance.
	/// </summary>
	static public CurrentUIData Instance() {
		if(__instance == null) {
			GameObject go = GameObject.Find("/" + OBJNAME);
			if(go == null) {
				go = new GameObject(OBJNAME);
				GameObject.DontDestroyOnLoad(go);
			}
			__instance = ExtensionModule.SetComponent<CurrentUIData>(go);
		}
		
		if(__instance == null) throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
		return __instance;
	}
	
}
