/*
 * Runs a gacha presentation from a first prompt popup through the 3D and 2D animations to a chain
 * of result popups. Awake hides the first-popup group and the result popup template. Start builds
 * the 3D root and, if configured, the 2D root, then launches the main coroutine. That coroutine
 * waits for the prompt's OK button, the optional wait condition or cancellation, the fixed wait
 * time and the 2D animation, then shows one cloned result popup per queued Pop2ndSetting. Handlers
 * and settings are read only when the coroutine reaches the step that uses them, so callers may
 * set them any time before that point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ガチャのメインプロセス
/// </summary>

[System.Serializable]
public class GachaMain : NMHBehaviour
{
	
	/**
	 * 外から設定する変数
	 */
	
	public GameObject 宝箱;
	
	public string 優先宝箱プレハブパス;
	
	public string 演出2Dプレハブパス;
	
	public float 演出待ち時間 = 3f;
	
	public PopupBoard[] ガチャポップアップグループ;
	
	/// <summary>
	/// The default -1 is out of range, so _1stPopup falls back to element 0 of the group.
	/// </summary>
	public int ガチャポップアップ番号 = -1;
	
	public PopupBoard 結果ポップアップ;
	
	public UIPanel 演出2D用親パネル;
	
	private int 演出2Dレベルアップ数;
	
	private float 演出2D初期ゲージ;
	
	private float 演出2D最終ゲージ;
	
	/// <summary>
	/// 優先するプレハブ
	/// </summary>
	public string Using3DPrefab {
		get {return 優先宝箱プレハブパス;}
		set {優先宝箱プレハブパス = value;}
	}
	
	/// <summary>
	/// 演出用3Dオブジェクト
	/// </summary>
	public GameObject _3d {
		get {return 宝箱;}
	}
	
	/// <summary>
	/// 演出用2Dオブジェクト親プレハブパス
	/// </summary>
	public string Using2DPrefab {
		get {return 演出2Dプレハブパス;}
	}
	
	/// <summary>
	/// 演出用2Dオブジェクト親パネル
	/// </summary>
	public UIPanel _uiPanel {
		get {return 演出2D用親パネル;}
	}
	
	/// <summary>
	/// アニメーション待ち時間
	/// </summary>
	public float _animationWaitTime {
		get {return 演出待ち時間;}
	}
	
	/// <summary>
	/// 使用する1stポップアップグループ
	/// </summary>
	public PopupBoard[] _1stPopupGroup {
		get {return ガチャポップアップグループ;}
	}
	
	/// <summary>
	/// 使用する1stポップアップIDを外部から返したりセットするため
	/// </summary>
	public int Using1stPopupID {
		get {return ガチャポップアップ番号;}
		set {ガチャポップアップ番号 = value;}
	}
	
	/// <summary>
	/// 2ndポップアップ1stPopupGroupのインスタンス
	/// </summary>
	public PopupBoard _2ndPopup {
		get {return 結果ポップアップ;}
	}
	
	/// <summary>
	/// 演出２Ｄのレベルアップ数
	/// </summary>
	public int LevelUp {
		get {return 演出2Dレベルアップ数;}
		set {演出2Dレベルアップ数 = value;}
	}
	
	/// <summary>
	/// 演出２Ｄのゲージ初期位置
	/// </summary>
	public float InitGaugeRate {
		get {return 演出2D初期ゲージ;}
		set {演出2D初期ゲージ = value;}
	}
	
	/// <summary>
	/// 演出２Ｄのゲージ最終位置
	/// </summary>
	public float FinalGaugeRate {
		get {return 演出2D最終ゲージ;}
		set {演出2D最終ゲージ = value;}
	}
	
	/// <summary>
	/// 1stポップアップ初期メインテキスト
	/// </summary>
	public string PreMainText {
		get {return _preMainText;}
		set {_preMainText = value;}
	}
	private string _preMainText = "ガチャ";
	
	/// <summary>
	/// 次のシーン
	/// </summary>
	public string NextScreen {
		get {return _nextScreen;}
		set {_nextScreen = value;}
	}
	private string _nextScreen = "my_room";
	
	/// <summary>
	/// 戻り先のシーン、$$ならBackValid
	/// </summary>
	public string BackScreen {
		get {return _backScreen;}
		set {_backScreen = value;}
	}
	/// <summary>
	/// goBack passes this value unchanged to SystemProgram.ChangeAlmighty, including the default.
	/// </summary>
	private string _backScreen = "$$";
	
	/// <summary>
	/// アニメーションキャンセル
	/// </summary>
	public bool CancelAnimation {
		get {return _cancelAnimation;}
		set {_cancelAnimation = value;}
	}
	/// <summary>
	/// Checked in the wait loop of main and right after it; when true, main disables the 3D
	/// animation and ends without showing any result popup.
	/// </summary>
	private bool _cancelAnimation;
	
	/// <summary>
	/// 1stポップアップのOKボタンテキスト
	/// </summary>
	public string OkButtonText1stPop {
		get {return _okButtonText1stPop;}
		set {_okButtonText1stPop = value;}
	}
	private string _okButtonText1stPop = "OK";
	
	/// <summary>
	/// 1stポップアップの戻るボタンテキスト
	/// </summary>
	public string BackButtonText1stPop {
		get {return _backButtonText1stPop;}
		set {_backButtonText1stPop = value;}
	}
	private string _backButtonText1stPop = "戻る";
	
	/// <summary>
	/// 2ndPopupのデフォルト設定
	/// </summary>
	public Pop2ndSetting Pop2ndDefaultSetting{
		get{return _pop2ndDefaultSetting;}
	}
	/// <summary>
	/// Used only when no setting has been queued by the time the result stage starts; GetTitle,
	/// GetMainText and Thumb read and write this object.
	/// </summary>
	private Pop2ndSetting _pop2ndDefaultSetting = new Pop2ndSetting { title = "すごい装備", main = "ゲット!" };
	
	
	/**
	 * 以下プロパティ集合
	 */
	
	
	/// <summary>
	/// 使用する1stポップアップグループを外に返したりセットするため
	/// </summary>
	private PopupBoard _1stPopup {
		
		get{
		
			// A null or empty group yields null, which makes main skip the prompt and call the
			// play handler at once; an out-of-range ID, e.g. 2 with a two-element group, falls
			// back to element 0.
			if(_1stPopupGroup == null || _1stPopupGroup.Length <= 0){return null;}
			if(Using1stPopupID >=0 && Using1stPopupID < _1stPopupGroup.Length){
				return _1stPopupGroup[Using1stPopupID];
			}else{
				return _1stPopupGroup[0];
			}
		}
	}
	
	/// <summary>
	/// 2nd Popupタイトル
	/// UI２ndPopInit用
	/// </summary>
	public string GetTitle
	{
		set {_pop2ndDefaultSetting.title = value;}
		get {return _pop2ndDefaultSetting.title;}
	}
	
	/// <summary>
	/// 2nd Popupメイン
	/// UI２ndPopInit用
	/// </summary>
	public string GetMainText
	{
		set {_pop2ndDefaultSetting.main = value;}
		get {return _pop2ndDefaultSetting.main;}
	}

	/// <summary>
	/// 2nd PopupアイテムIcon
	/// UI２ndPopInit用
	/// </summary>
	public string Thumb
	{
		set {_pop2ndDefaultSetting.thumb = value;}
		get {return _pop2ndDefaultSetting.thumb;}
	}
	
	/// <summary>
	/// 2nd Popupの表示設定のリスト
	/// </summary>
	private List<Pop2ndSetting> _pop2ndSetting = new List<Pop2ndSetting>();
	
	
	/// <summary>
	/// 2ndポップのレアアイコンの一時対応
	/// このクラスで正しいかどうかは疑問がありまくりだけど、フラグをたてるよりはましか？？
	/// </summary>
	public UISprite RareIcon {
		get {
			// Refers to the result popup template, not to the clones that main displays.
			return _2ndPopup._subicon;
		}
	}
	
	/// <summary>
	/// 2nd Popupの表示設定追加
	/// </summary>
	/// <param name="title"></param>
	/// <param name="mainText"></param>
	/// <param name="thumb"></param>
	/// <param name="rareIcon"></param>
	public Pop2ndSetting addPop2ndSetting(string title, string mainText, string thumb, string rareIcon)
	{
		// The setting is queued before it is returned, so the caller can still fill subTexts and
		// decoFlags.
		var ret = new Pop2ndSetting();
		ret.title = title;
		ret.main = mainText;
		ret.thumb = thumb;
		ret.rareIcon = rareIcon;
		_pop2ndSetting.Add(ret);
		return ret;
	}
	
	
	/// <summary>
	/// 2nd Popupを新規に設定。
	/// 各パラメータは呼び出し元で記入していくスタイル。
	/// </summary>
	public Pop2ndSetting newPop2ndSetting()
	{
		// Queued empty, and the caller fills in every field afterwards.
		var ret = new Pop2ndSetting();
		_pop2ndSetting.Add(ret);
		return ret;
	}
	
	[System.Serializable]
	public class Pop2ndSetting
	{
		public string title;
		public string main;
		public string thumb;
		public string rareIcon;
		/// <summary>
		/// Entry i goes to sub text slot i of the popup; entry i of decoFlags drives decoration i.
		/// </summary>
		public Boo.Lang.List<string> subTexts = new Boo.Lang.List<string>();
		public Boo.Lang.List<bool> decoFlags = new Boo.Lang.List<bool>();			// trueだとデコレーション有効
		public string topRightText = string.Empty;
		
		public void initPop(PopupBoard pop)
		{
			SoundTable.play_gatyaGet();
			
			// Activating and resetting first puts the clone in a known state before any text is
			// written.
			pop.gameObject.SetActiveRecursively(true);
			resetNGUIComponents(pop.gameObject);
			pop.Title = title;
			pop.Text = main;
			pop.TopRightText = topRightText;
			// An empty thumb leaves the icon as it is, while an empty rareIcon hides the sub icon.
			if(!string.IsNullOrEmpty(thumb)) pop.setIconAsThumbnail(thumb);
			if(!string.IsNullOrEmpty(rareIcon)) pop._subicon.spriteName = rareIcon;
			else pop.activateSubIcon(false);
			
			// 初期化
			for(int i=0, max=pop._subTextNum; i<max; i++){
				// Every slot is blanked before subTexts are written, so slots beyond
				// subTexts.Count stay empty instead of keeping the template's text.
				pop.SetSubText(i, string.Empty);
			}
			// サブテキストの設定
			for(int i=0; i<subTexts.Count; i++){
				pop.SetSubText(i, subTexts[i]);
			}
			//decoFlags
			for(int i=0; i<decoFlags.Count; i++){
				if(decoFlags[i]) pop.activateDecolation(i);
				else pop.disableDecolation(i);
			}
		}
		
		public void setupForRewards(SysaTra.APIRespPrizeItem r)
		{
			// When both masters are present, the equipment step overwrites title, main, thumb and
			// rareIcon and appends its five sub texts.
			if(r == null) return;
			setupForItem(r.itemMaster);
			setupForEquipment(r.equipMaster, r.level);
		}
		
		public void setupForItem(ItemMaster it)
		{
			if(it == null) return;
			title = it.name;
			main = "を手に入れた!";
			thumb = it.thumb;
			rareIcon = string.Empty;
		}
		
		public void setupForEquipment(EquipMaster eq, int level)
		{
			if(eq == null) return;
			title = eq.name;
			main = "を手に入れた!";
			thumb = eq.thumb;
			rareIcon = UIItemUtil.getRareIconName((int)eq.rare);
			// Entries are appended, not replaced, so a second call on the same setting adds five
			// more lines.
			subTexts.Add("ATK:" + eq.attack);
			subTexts.Add("DEF:" + eq.defence);
			subTexts.Add("LV:" + level + "/" + eq.level_limit);
			subTexts.Add("POW:" + eq.power);
			subTexts.Add("COST:" + eq.cost);
		}
		
		public void setupForEquipment(SysaTra.APIRespEquipment eq)
		{
			if(eq == null || eq.master == null) return;
			title = eq.master.name;
			main = "を手に入れた!";
			thumb = eq.master.thumb;
			rareIcon = UIItemUtil.getRareIconName((int)eq.master.rare);
			subTexts.Add("ATK:" + eq.attack);
			subTexts.Add("DEF:" + eq.defence);
			subTexts.Add("LV:" + eq.level + "/" + eq.master.level_limit);
			subTexts.Add("POW:" + eq.power);
			subTexts.Add("COST:" + eq.master.cost);
			// とりあえず、レベル上限に到達していたら＋のデコを入れる
			if(eq.level >= eq.master.level_limit){
				decoFlags.Add(true);
			}else{
				decoFlags.Add(false);
			}
		}
		
		public void setupForEquipUpdate(SysaTra.APIRespEquipment baseeq, SysaTra.APIRespEquipment resulteq, SysaTra.APIRespEquipUpdate equp)
		{
			if(equp == null || baseeq == null) return;
			var master = equp.master;
			if(master == null) return;
			title = master.name;
			// For example, with no level gain and exp rates 30 and 55, progress is 25 and main
			// becomes "成長度が25%アップ!"; zero or negative progress uses the plain "got it" text.
			int progress = Pop2ndSetting.calcProgressRate(baseeq.exp, resulteq.exp, equp.level_add);
			if(progress> 0){
				main = "成長度が" + progress + "%アップ!";
			}else{
				main = "を手に入れた!";
			}
			thumb = master.thumb;
			rareIcon = UIItemUtil.getRareIconName((int)master.rare);
			subTexts.Add("ATK:+" + equp.attack_add);
			subTexts.Add("DEF:+" + equp.defence_add);
			subTexts.Add("LV:+" + equp.level_add);
			// パワー
			int powDiff = resulteq.power - baseeq.power;
			subTexts.Add("POW:+" + powDiff);
			
			// とりあえず、レベル上限に到達していたら＋のデコを入れる
			if(master.level_limit == resulteq.level){
				decoFlags.Add(true);
			}else{
				decoFlags.Add(false);
			}
			
		}
		
		private static int calcProgressRate(int exp0, int exp1, int level_add)
		{
			int progress = 0;
			if(level_add <= 0){	// レベルの上がり幅がゼロ時のみ
				int expRate0 = MasterDBUtil.GetEquipLevelExpRate(exp0);
				int expRate1 = MasterDBUtil.GetEquipLevelExpRate(exp1);
				progress = expRate1 - expRate0;
			}else{	// レベルが上がってるならプログレスは別の計算になる
				int expRate0 = MasterDBUtil.GetEquipLevelExpRate(exp0);
				int expRate1 = MasterDBUtil.GetEquipLevelExpRate(exp1);
				// Example: rate 80 before, 20 after and two levels gained gives (100-80)+20+100 =
				// 140.
				progress = (100 - expRate0) + expRate1 + ((level_add-1) * 100);
			}
			return progress;
		}
	}
	

	/// <summary>
	/// コール
	/// </summary>
	public void Awake()
	{
		// 1stPopは動的にインスタンスを生成するのでここでは非表示にしておく
		if(_1stPopupGroup != null){
			foreach(var x in _1stPopupGroup){
				// Every popup in the group is hidden; main shows only the one chosen by _1stPopup.
				x.gameObject.SetActiveRecursively(false);
			}
		}
		// The template stays hidden, and main shows clones of it made by dup2ndPop.
		_2ndPopup.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// コール
	/// </summary>
	public void Start()
	{
		// The 3D root must exist before the coroutine starts because main uses _3droot without a
		// null check; a prefab lacking Gacha3DRoot throws here.
		GameObject go = instantiate3D();
		ExtensionModule.SetParent(go, gameObject);
		_3droot = go.GetComponent<Gacha3DRoot>();
		if(_3droot == null) throw new Boo.Lang.Runtime.AssertionFailedException("_3droot != null");
		// May be null, in which case main skips every 2D step.
		_2droot = instantiate2D();
		StartCoroutine(main());
	}
	
	private GameObject instantiate3D()
	{
		GameObject ret = null;
		// An empty path clones the serialized 宝箱 object; otherwise the resource is tried first,
		// with the same clone as fallback when it yields null.
		if(string.IsNullOrEmpty(Using3DPrefab)){
			ret = Instantiate(_3d) as GameObject;
			return ret;
		}
		
		var a3d = instantiateResource(Using3DPrefab) as GameObject;
		if(a3d != null){
			ret = a3d;
		}else{
			ret = Instantiate(_3d) as GameObject;
		}
		
		return ret;
	}
	
	private Gacha2DRoot instantiate2D()
	{
		Gacha2DRoot ret = null;
		
		// Without a prefab path or a parent panel there is no 2D stage.
		if(string.IsNullOrEmpty(Using2DPrefab)){
			return null;
		}
		if(this._uiPanel == null){
			return null;
		}
		
		var go = instantiateResource(Using2DPrefab) as GameObject;
		var root = go.GetComponent<Gacha2DRoot>();
		if(root == null){
			// A prefab lacking Gacha2DRoot is destroyed rather than left in the scene.
			Destroy(go);
			return null;
		}
		
		ExtensionModule.SetParent(go, _uiPanel.gameObject);
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(1,1,1);
		setLayerRecursively(go, _uiPanel.gameObject.layer);				// 親Widgetに入両方入れないと、NGUIではレンダリングされない。

		ret = root;
		return ret;
	}
	
	private Gacha3DRoot _3droot;
	private Gacha2DRoot _2droot;
	
	public delegate void Callback();
	
	public delegate bool Condition();
	
	private Callback _playHandler;
	public void setPlayHandler(Callback c) => _playHandler = c;
	
	private Condition _playWaitHandler;
	public void setPlayWaitHandler(Condition c) => _playWaitHandler = c;
	
	private Callback _playEndHandler;
	public void setPlayEndHandler(Callback c) => _playEndHandler = c;
	
	private Callback _playStartHandler;
	public void setPlayStartHandler(Callback c) => _playStartHandler = c;
	
	private IEnumerator main()
	{
		SoundTable.play_gatyaIntro();
		// Set by the OK button callback; the loop below polls it once per frame.
		bool started = false;
		
		if(_1stPopup != null){
			_1stPopup.gameObject.SetActiveRecursively(true);
			_1stPopup.Title = PreMainText;
			
			// With two or more buttons, slot 0 is the back button and slot 1 is OK; otherwise a
			// single OK sits in slot 0.
			if(_1stPopup.ButtonNum >= 2){
				_1stPopup.SetButton(0, BackButtonText1stPop, CompilerGenerated.ObjectActionFromAction.Adapt(goBack));
				_1stPopup.SetButton(1, OkButtonText1stPop, _ => {
					if(_playHandler != null) _playHandler();
					started = true;
				});
			}else{
				_1stPopup.SetButton(0, OkButtonText1stPop, _ => {
					if(_playHandler != null) _playHandler();
					started = true;
				});
			}
			
			// Runs after the buttons are set, so the callback can adjust them.
			if(_ui1stPopInit != null) _ui1stPopInit();
			
			while(!started){
				yield return null;
			}
			
			if(_ui1stPopEnd != null) _ui1stPopEnd();
		}else{
			// With no prompt popup, playback begins immediately.
			if(_playHandler != null) _playHandler();
		}
		
		if(_playStartHandler != null) _playStartHandler();
		
		if(_playWaitHandler != null){
			// Waits until the condition returns true or cancellation is requested, whichever comes
			// first.
			while(!_playWaitHandler() && !CancelAnimation){
				yield return null;
			}
		}
		
		if(_1stPopup != null) _1stPopup.gameObject.SetActiveRecursively(false);
		
		if(CancelAnimation){
			_3droot.disableAnimation();
			yield break;
		}
		
		// NextStep is set here and again after the play end handler, once per stage.
		_3droot.NextStep = true;
		
		if(_2droot != null) _2droot.startAnimation(LevelUp, InitGaugeRate, FinalGaugeRate);
		
		// The fixed wait and the 2D wait run one after the other, so the total delay is the wait
		// time plus any remaining 2D animation.
		if(_animationWaitTime > 0){
			yield return new WaitForSeconds(_animationWaitTime);
		}
		
		if(_2droot != null){
			while(!_2droot.IsEndOfAnimation){
				yield return null;
			}
			_2droot.disable();
		}
		
		if(_playEndHandler != null) _playEndHandler();
		
		_3droot.NextStep = true;
		
		// Falls back to the default setting only when nothing was queued.
		if(_pop2ndSetting.Count <= 0) _pop2ndSetting.Add(_pop2ndDefaultSetting);
		
		int pop2ndMax = _pop2ndSetting.Count;
		Vector3 basePos = _2ndPopup.gameObject.transform.localPosition;
		PopupBoard prePop = null;
		bool nextClicked = false;
		
		for(int i = 0; i < pop2ndMax; i++){
			Pop2ndSetting item = _pop2ndSetting[i];
			
			if(prePop != null){
				// Any existing SpringPosition is removed first so that only one spring moves the
				// previous popup.
				var sp = prePop.gameObject.GetComponent<SpringPosition>();
				if(sp != null) Destroy(sp);
				sp = prePop.gameObject.AddComponent<SpringPosition>();
				// basePos holds the current popup's position, so the previous popup slides to the
				// mirrored x; e.g. a popup at (120,0,0) sends the previous one to (-120,0,0).
				sp.target = new Vector3(-basePos.x, basePos.y, basePos.z);
				sp.strength = 500f;
			}
			
			PopupBoard curPop = dup2ndPop(i);
			basePos = curPop.gameObject.transform.localPosition;
			item.initPop(curPop);
			
			// The last popup gets OK, which calls goNext, and the loop ends without waiting for
			// the click.
			if(i == pop2ndMax - 1){
				curPop.SetButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(goNext));
				continue;
			}
			
			nextClicked = false;
			// Intermediate popups block the loop until "次" is pressed.
			curPop.SetButton(0, "次", _ => nextClicked = true);
			
			while(!nextClicked){
				yield return null;
			}
			
			prePop = curPop;
		}
		
		// Called once the last popup is set up, not after its OK is pressed.
		if(_ui2ndPopInit != null) _ui2ndPopInit();
	}
	
	private Callback _ui1stPopInit;
	
	public Callback UI1stPopInit {
		get {
			return _ui1stPopInit;
		}
		set {
			_ui1stPopInit = value;
		}
	}
	private Callback _ui1stPopEnd;
	
	public Callback UI1stPopEnd {
		get {
			return _ui1stPopEnd;
		}
		set {
			_ui1stPopEnd = value;
		}
	}
	private Callback _ui2ndPopInit;
	
	public Callback UI2ndPopInit {
		get {
			return _ui2ndPopInit;
		}
		set {
			_ui2ndPopInit = value;
		}
	}
	internal void goBack() 
	{
		SystemProgram.ChangeAlmighty(BackScreen);
	}
	
	internal void goNext() 
	{
		SystemProgram.ChangeAlmighty(NextScreen);
	}
	
	private PopupBoard dup2ndPop(int n)
	{
		GameObject obj = _2ndPopup.gameObject;
		// Clones the hidden template under the same parent with the same local transform, naming
		// it with the index suffix, e.g. index 2 appends "2"; initPop later activates it.
		GameObject obj2 = Instantiate(obj) as GameObject;
		obj2.name = obj.name + n;
		obj2.transform.parent = obj.transform.parent;
		obj2.transform.localPosition = obj.transform.localPosition;
		obj2.transform.localRotation = obj.transform.localRotation;
		obj2.transform.localScale = obj.transform.localScale;
		var ret = obj2.GetComponent<PopupBoard>();
		// Throws when the clone lacks a PopupBoard.
		if(ret == null) throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
		return ret;
	}
}
