/*
 * Runs a Unity screen-flow state machine: subclasses register named screens, each an init action
 * plus ScreenBinder component types, and ChangeScreen queues a request that the mainProg coroutine
 * serves. Each change resolves the name through a back-history stack, fires and drops the leaving
 * screen's post-hooks, tears down binders and every UIObjectEnvironment object, unloads assets,
 * then builds the new screen's binders on this GameObject. mainProg next makes sure the my-room 3D
 * back exists, waits for binders to be ready and returns to STABLE, the only mode in which UI
 * messages reach event handlers. Awake must run first, as it sets the static instance and the
 * environment roots.
 */
namespace AppFlow
{


[System.Serializable]
public class FlowBase2 : NMHBehaviour
{
	/// <summary>
	/// A registered screen: its init action runs before its binders are attached, and its binder
	/// types are attached in registration order each time the screen is entered.
	/// </summary>
	[System.Serializable]
	public class Screen
	{
		protected string _name;
		
		protected string _displayName;
		
		protected System.Action _initMethod;
		
		/// <summary>
		/// Distinct binder types in insertion order; buildScreen adds one component per entry.
		/// </summary>
		protected System.Collections.Generic.List<System.Type> _binderTypes = new System.Collections.Generic.List<System.Type>();
		
		/// <summary>
		/// Per-screen settings exposed through Options for callers to fill, and read through
		/// FlowBase2.hasScreenOption and getScreenOption.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, string> _options = new System.Collections.Generic.Dictionary<string, string>();
		
		public Screen(string screenname, string displayname, System.Action initmethod)
		{
			_name = screenname;
			_displayName = displayname;
			_initMethod = initmethod;
		}

		/// <summary>
		/// Rejects null; a type already present is ignored, so registering the same binder twice
		/// still yields one component.
		/// </summary>
		public void addBinderType(System.Type type)
		{
			if (type == null) {
				throw new Boo.Lang.Runtime.AssertionFailedException("type != null");
			}
			if (!_binderTypes.Contains(type)) {
				_binderTypes.Add(type);
			}
		}
	
		/// <summary>
		/// Asks ScreenItemSelectBase to reopen the last viewed tab for each binder type;
		/// changeScreenMain calls this before buildScreen, and only when the requested name ended
		/// in '@'.
		/// </summary>
		public void openLastViewedTab()
		{
			foreach (System.Type type in _binderTypes) {
				ScreenItemSelectBase.OpenLastViewedTab(type);
			}
		}
	
		/// <summary>
		/// Runs the init action, then for each binder type calls SetComponent on programObject,
		/// sets Flow and calls Open before moving on, so a binder's Open sees earlier binders
		/// already open. A type that does not yield a ScreenBinder throws, and the binders built so
		/// far are not returned. The result becomes FlowBase2._currentBinders, which
		/// destroyScreenBinders later closes.
		/// </summary>
		public System.Collections.Generic.List<ScreenBinder> buildScreen(UnityEngine.GameObject programObject, FlowBase2 flow)
		{
			if (_initMethod != null) {
				_initMethod();
			}
			System.Collections.Generic.List<ScreenBinder> binders = new System.Collections.Generic.List<ScreenBinder>();
			foreach (System.Type type in _binderTypes) {
				ScreenBinder binder = programObject.SetComponent(type) as ScreenBinder;
				if (binder == null) {
					throw new Boo.Lang.Runtime.AssertionFailedException("binder != null");
				}
				binder.Flow = flow;
				binder.Open();
				binders.Add(binder);
			}
			return binders;
		}
	
		public string Name {
			get {
				return _name;
			}
		}
	
		public string DisplayName {
			get {
				return _displayName;
			}
		}
	
		public System.Action InitMethod {
			get {
				return _initMethod;
			}
		}
	
		public System.Collections.Generic.List<System.Type> BinderTypes {
			get {
				return _binderTypes;
			}
		}
	
		public System.Collections.Generic.Dictionary<string, string> Options {
			get {
				return _options;
			}
		}
	}

	/// <summary>
	/// Holds every UI object created for the current screen so destroyWithout3D can remove them in
	/// one pass on a screen change, while loaded 3D backs survive across changes.
	/// </summary>
	[System.Serializable]
	public class UIObjectEnvironment
	{
		[System.Serializable]
		public class LoadingOpe
		{
			public UnityEngine.AsyncOperation async;
		}
		
		/// <summary>
		/// Windows from createWindow; their count also sets each new window's offset.
		/// </summary>
		protected System.Collections.Generic.List<WindowRoot> _windows = new System.Collections.Generic.List<WindowRoot>();
		
		protected UnityEngine.GameObject _mainPanel;
		
		/// <summary>
		/// Every prefab instantiated by loadPrefab, including those from loadResource and
		/// FlowBase2.createButton; all are destroyed on the next screen change.
		/// </summary>
		protected System.Collections.Generic.List<UnityEngine.GameObject> _resources = new System.Collections.Generic.List<UnityEngine.GameObject>();
		
		protected WindowRoot _lastOpenedWindow;
		
		protected SelectItem _createdTab;
	
		protected WindowRoot _mainWindow;
		
		protected UnityEngine.Camera _mainCamera;
		
		protected UnityEngine.GameObject _progra;
		
		/// <summary>
		/// Parent for loadResource objects, created under /Program by init; destroyWithout3D
		/// destroys its children but keeps the root itself.
		/// </summary>
		protected UnityEngine.GameObject _additionalRoot;
		
		/// <summary>
		/// Paths already loaded by load3DBack; destroyWithout3D leaves this list intact, so
		/// mainProg loads the my-room back only once as long as that load succeeds.
		/// </summary>
		protected System.Collections.Generic.List<string> _loaded3DScenes = new System.Collections.Generic.List<string>();
		
		/// <summary>
		/// Event name to handlers, duplicates allowed; cleared on each screen change, so handlers
		/// live for one screen.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Action>> _eventHandlers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Action>>();
		
		protected System.Collections.Generic.List<PopupBoard> _popupBoards = new System.Collections.Generic.List<PopupBoard>();
		
		protected PopupBoard _lastOpenedPopup;
	
		/// <summary>
		/// Throws instead of returning null when no window or tab window has been opened since the
		/// last teardown.
		/// </summary>
		public WindowRoot LastOpenedWindow {
			get {
				if (_lastOpenedWindow == null) {
					throw new Boo.Lang.Runtime.AssertionFailedException("_lastOpenedWindow != null");
				}
				return _lastOpenedWindow;
			}
		}
		
		/// <summary>
		/// Creates the tab window on first read, so a successful read never returns null.
		/// </summary>
		public SelectItem TabWindow {
			get {
				if (_createdTab == null) {
					createTabWindow();
				}
				if (_createdTab == null) {
					throw new Boo.Lang.Runtime.AssertionFailedException("_createdTab != null");
				}
				return _createdTab;
			}
		}
	
		public bool IsTabWindowCreated {
			get {
				return _createdTab != null;
			}
		}
	
		/// <summary>
		/// Lazily creates the window, and on every read resets Y to 220 and Height to 520 and calls
		/// slideInStart again, even when only the title is being changed.
		/// </summary>
		public WindowRoot MainWindow {
			get {
				if (_mainWindow == null) {
					_mainWindow = WindowRoot.Create();
				}
				_mainWindow.Y = 220;
				_mainWindow.Height = 520;
				_mainWindow.slideInStart();
				return _mainWindow;
			}
		}
	
		/// <summary>
		/// Cached after the first successful lookup; throws if the object at that path is missing.
		/// </summary>
		public UnityEngine.Camera MainCamera {
			get {
				if (_mainCamera == null) {
					UnityEngine.GameObject uicamera = UnityEngine.GameObject.Find("MainUI/UICamera");
					if (uicamera == null) {
						throw new System.Exception("no 'Camera'");
					}
					_mainCamera = uicamera.FindComponent<UnityEngine.Camera>();
				}
				return _mainCamera;
			}
		}
	
		/// <summary>
		/// Must run before destroyWithout3D or loadResource, which both use _additionalRoot; throws
		/// if /Program or the UI panel path is missing.
		/// </summary>
		public void init()
		{
			UnityEngine.GameObject program = UnityEngine.GameObject.Find("/Program");
			if (program == null) {
				throw new Boo.Lang.Runtime.AssertionFailedException("_program != null");
			}
			_additionalRoot = new UnityEngine.GameObject("AdditionalRoot");
			program.AddChild(_additionalRoot);
			_mainPanel = UnityEngine.GameObject.Find("/Program/MainUI/UICamera/UIAnchor/UIPanel");
			if (_mainPanel == null) {
				throw new Boo.Lang.Runtime.AssertionFailedException("_mainPanel != null");
			}
		}
	
		public bool hasMainWindow()
		{
			return _mainWindow != null;
		}
	
		/// <summary>
		/// Tears down everything the current screen created: AdditionalRoot children, windows, the
		/// tab window, loaded prefabs, this environment's popups and all popups globally, every
		/// GotzWindow, every object tagged TagAddition, then the main window, and clears the
		/// last-opened references and event handlers. Objects tagged Tag3D and _loaded3DScenes are
		/// left alone, which is what keeps the 3D back across screens.
		/// </summary>
		public void destroyWithout3D()
		{
			foreach (UnityEngine.GameObject child in _additionalRoot.Children()) {
				UnityEngine.Object.Destroy(child);
			}
			foreach (WindowRoot wind in _windows) {
				UnityEngine.Object.Destroy(wind.gameObject);
			}
			_windows.ClearAndTrim();
			_windows.TrimExcess();
			if (_createdTab != null) {
				_createdTab.destroyMe();
			}
			_createdTab = null;
			foreach (UnityEngine.GameObject go in _resources) {
				UnityEngine.Object.Destroy(go);
			}
			_resources.ClearAndTrim();
			foreach (PopupBoard pop in _popupBoards) {
				pop.destroyMe();
			}
			_lastOpenedPopup = null;
			_popupBoards.ClearAndTrim();
			PopupBoard.DestroyAllPopups();
			GotzWindow.CloseAllGotzWindows();
			UnityEngine.GameObject[] additions = UnityEngine.GameObject.FindGameObjectsWithTag("TagAddition");
			for (int i = 0; i < additions.Length; i++) {
				UnityEngine.Object.Destroy(additions[i]);
			}
			if (_mainWindow != null) {
				_mainWindow.destroyMe();
			}
			_mainWindow = null;
			_lastOpenedWindow = null;
			_eventHandlers.Clear();
		}

		/// <summary>
		/// Invokes tab handler 0 only if a tab window exists; otherwise does nothing.
		/// </summary>
		public void selectDefaultTab()
		{
			if (_createdTab != null) {
				_createdTab.invokeTabHandler(0);
			}
		}
	
		public bool isLoaded3DBack( string path)
		{
			return _loaded3DScenes.Contains(path);
		}

		/// <summary>
		/// Does nothing for a path already loaded. Otherwise destroys every object tagged Tag3D and
		/// instantiates the new back; only if that succeeds does it switch the UI camera to
		/// depth-only clearing so the 3D scene shows behind the UI, and record the path. A failed
		/// load is tried again next time.
		/// </summary>
		public void load3DBack(string path)
		{
			if (_loaded3DScenes.Contains(path)) {
				return;
			}
			UnityEngine.GameObject[] objects3d = UnityEngine.GameObject.FindGameObjectsWithTag("Tag3D");
			for (int i = 0; i < objects3d.Length; i++) {
				UnityEngine.Object.Destroy(objects3d[i]);
			}
			UnityEngine.GameObject go_3d = NMHBehaviour.instantiateResource(path);
			if (go_3d != null) {
				this.MainCamera.clearFlags = UnityEngine.CameraClearFlags.Depth;
				_loaded3DScenes.Add(path);
			}
		}

		/// <summary>
		/// Each window is offset by 2000 per existing window: with two windows open, the third is
		/// created at 4000. The new window also becomes LastOpenedWindow.
		/// </summary>
		public WindowRoot createWindow()
		{
			int numOfWindow = _windows.Count;
			WindowRoot window = WindowRoot.Create(numOfWindow * 2000.0f);
			window.slideInStart();
			_windows.Add(window);
			_lastOpenedWindow = window;
			return window;
		}
	
		/// <summary>
		/// At most one tab window per screen; a second call throws until destroyWithout3D clears
		/// it. Its window becomes LastOpenedWindow with Height 480.
		/// </summary>
		public SelectItem createTabWindow()
		{
			if (_createdTab != null) {
				throw new System.Exception("item window is already created");
			}
			_createdTab = SelectItem.Create();
			_lastOpenedWindow = _createdTab.openWindow();
			_lastOpenedWindow.Height = 480;
			return _createdTab;
		}

		public UnityEngine.GameObject loadResource(string path)
		{
			// Passes an empty string, not null, so onCreateParamterFromAppFlow is still broadcast,
			// with an empty parameter.
			return loadResource(path, string.Empty);
		}
		
		/// <summary>
		/// Instantiates through loadPrefab so the object is tracked for teardown, parents it under
		/// AdditionalRoot and moves it to local y -1000 keeping x and z. It then broadcasts the
		/// parameter message when param is non-null, and always onCreateByAppFlow; receivers are
		/// optional.
		/// </summary>
		public UnityEngine.GameObject loadResource(string path, string param)
		{
			UnityEngine.GameObject go = loadPrefab(path);
		
			_additionalRoot.AddChild(go);
			go.transform.localPosition = new UnityEngine.Vector3(go.transform.localPosition.x, -1000, go.transform.localPosition.z);

			if (param != null) {
				go.BroadcastMessage("onCreateParamterFromAppFlow", param, UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			go.BroadcastMessage("onCreateByAppFlow", UnityEngine.SendMessageOptions.DontRequireReceiver);
			return go;
		}

		public UnityEngine.GameObject loadPrefab(string path)
		{
			return loadPrefab(path, null);
		}
		
		/// <summary>
		/// Every instance is added to _resources for destruction at the next screen change.
		/// </summary>
		public UnityEngine.GameObject loadPrefab(string path, string param)
		{
			UnityEngine.GameObject go = NMHBehaviour.instantiateResource(path);
			_resources.Add(go);
			return go;
		}
	
		/// <summary>
		/// Ignores empty names and null handlers; adding the same handler twice makes it run twice.
		/// </summary>
		public void addEventHandler(string eventname, System.Action handler)
		{
			if (string.IsNullOrEmpty(eventname) || handler == null) {
				return;
			}
			System.Collections.Generic.List<System.Action> alist;
			if (!_eventHandlers.ContainsKey(eventname)) {
				alist = new System.Collections.Generic.List<System.Action>();
				_eventHandlers[eventname] = alist;
			} else {
				alist = _eventHandlers[eventname];
			}
			alist.Add(handler);
		}
	
		/// <summary>
		/// Unknown names are ignored; handlers run in registration order.
		/// </summary>
		public void invokeEventHandler(string eventname)
		{
			if (!_eventHandlers.ContainsKey(eventname)) {
				return;
			}
			foreach (System.Action hnd in _eventHandlers[eventname]) {
				hnd();
			}
		}
	
		/// <summary>
		/// Tracks the board so closePopupBoardAll and teardown can destroy it, and records it as
		/// LastOpenedPopup.
		/// </summary>
		public PopupBoard openPopupBoard()
		{
			PopupBoard popupboard = PopupBoard.Create();
			_popupBoards.Add(popupboard);
			_lastOpenedPopup = popupboard;
			return popupboard;
		}

		public PopupBoard openPopupBoard(string prefab)
		{
			PopupBoard popupboard = PopupBoard.Create(prefab);
			_popupBoards.Add(popupboard);
			_lastOpenedPopup = popupboard;
			return popupboard;
		}
	
		/// <summary>
		/// Null is ignored; otherwise the board is dropped from tracking and destroyed, and any
		/// exception is swallowed so closing never throws.
		/// </summary>
		public void closePopupBoard(PopupBoard pop)
		{
			if (pop == null) {
				return;
			}
			try {
				_popupBoards.Remove(pop);
				pop.destroyMe();
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Destroys each tracked board, swallowing per-board exceptions so one failure does not
		/// stop the rest, then empties the list.
		/// </summary>
		public void closePopupBoardAll()
		{
			System.Collections.Generic.List<PopupBoard>.Enumerator enu = _popupBoards.GetEnumerator();
			while (enu.MoveNext()) {
				PopupBoard pop = enu.Current;
				try {
					pop.destroyMe();
				} catch (System.Exception) {
				}
			}
			_popupBoards.ClearAndTrim();
		}

		public System.Collections.Generic.List<WindowRoot> Windows {
			get {
				return _windows;
			}
		}
	
		public UnityEngine.GameObject MainPanel {
			get {
				return _mainPanel;
			}
		}
	
		public System.Collections.Generic.List<UnityEngine.GameObject> Resources {
			get {
				return _resources;
			}
		}
	
		public PopupBoard LastOpenedPopup {
			get {
				return _lastOpenedPopup;
			}
		}
	
	}

	/// <summary>
	/// Phase of mainProg: STABLE while waiting for a request (UI messages are delivered only then),
	/// CHANGING while a change or its follow-up steps run, LOADING while waiting for binders to
	/// report ready.
	/// </summary>
	[System.Serializable]
	public enum Mode {
		LOADING,
		CHANGING,
		STABLE,
	}

	/// <summary>
	/// Which avatar mainProg loads into the my room after a change: PLAYER, FRIEND, or none for
	/// KEEP; reset to PLAYER after each change.
	/// </summary>
	[System.Serializable]
	public enum MyRoomMode {
		PLAYER,
		FRIEND,
		KEEP,
	}


	/// <summary>
	/// Fallback first screen, target of ChangeInitScreen and the root of history; it must be
	/// non-empty whenever it is requested, since ChangeScreen rejects an empty name.
	/// </summary>
	protected string _initStateName = string.Empty;
	
	protected System.Collections.Generic.Dictionary<string, Screen> _screens = new System.Collections.Generic.Dictionary<string, Screen>();

	/// <summary>
	/// Post-change hooks keyed by 'post_' plus the screen name.
	/// </summary>
	protected System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Boo.Lang.ICallable>> _hookEvents = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Boo.Lang.ICallable>>();
	
	public string _currentScreenName = string.Empty;

	/// <summary>
	/// Binder types of the screen left most recently, for isPreviousScreenBinderType.
	/// </summary>
	protected Boo.Lang.List<System.Type> _prevBinderTypeList = new Boo.Lang.List<System.Type>();
	
	/// <summary>
	/// Setting this true makes the next Update reset it and start one cleanUpMemory pass.
	/// </summary>
	public bool _gcSwitch;
	
	protected Screen _currentScreen;
	
	protected string _changingScreenName;
	
	/// <summary>
	/// Objects of the current screen; the instance is kept for the component's life and only
	/// emptied by destroyWithout3D.
	/// </summary>
	protected UIObjectEnvironment _currentObjects = new UIObjectEnvironment();
	
	protected System.Collections.Generic.List<ScreenBinder> _currentBinders = new System.Collections.Generic.List<ScreenBinder>();
	
	/// <summary>
	/// Pending screen requests; ChangeScreen keeps at most one entry.
	/// </summary>
	protected System.Collections.Generic.Queue<string> _changeScreenReq = new System.Collections.Generic.Queue<string>();

	/// <summary>
	/// Back history used by reifySceneName; the top is the most recent forward target.
	/// </summary>
	protected System.Collections.Generic.Stack<string> _screenHistory = new System.Collections.Generic.Stack<string>();

	protected System.Collections.Generic.Dictionary<string/*icon*/, string/*desc*/> _iconDescription = new System.Collections.Generic.Dictionary<string, string>();

	/// <summary>
	/// Root screens: entering any of them resets the history to that single entry, so '$$' from
	/// there falls back to the init screen.
	/// </summary>
	protected string[] rootScrnList = new string[] { "my_room", "world_area_select", "gousei_select", "shop_gacha", "sumaho_select" };

	protected MyRoomMode _myRoomMode = MyRoomMode.PLAYER;

	protected Mode _mode = Mode.STABLE;

	/// <summary>
	/// Set false by mainProg before starting changeScreenMain and true by changeScreenMain when
	/// done; mainProg polls it.
	/// </summary>
	protected bool _changeScreenIsEnd = false;

	/// <summary>
	/// Last FlowBase2 to run Awake; used by the static helpers and Instance.
	/// </summary>
	[System.NonSerialized]
	protected static FlowBase2 _currentInstance = null;

	/// <summary>
	/// Valid only after a screen has been built; before that _currentScreen is null and this
	/// throws.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, string> CurrentScreenOptions {
		get {
			return _currentScreen.Options;
		}
	}
	
	public void Awake()
	{
		_currentInstance = this;
		_currentObjects.init();
	}
	
	public void Start() 
	{
		StartCoroutine(mainProg());
	}

	protected override void DoInitialize()
	{
	}

	public void Update()
	{
		if (_gcSwitch) {
			_gcSwitch = false;
			StartCoroutine(cleanUpMemory());
		}
	}

	/// <summary>
	/// Waits one frame, then forces a full collection and waits for finalizers, ignoring any
	/// exception.
	/// </summary>
	public System.Collections.IEnumerator cleanUpMemory()
	{

		yield return null;

		try{
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
		}
		catch(System.Exception){
		}
	}

	/// <summary>
	/// Startup, then the endless request loop. In the editor only, it logs in first and waits until
	/// login succeeds or fails. It loads the common bundles, waits for the common panel and enables
	/// it, calls DoInitialize, then requests the SystemProgram main screen, which must be
	/// registered, or else the init screen.
	/// </summary>
	public System.Collections.IEnumerator mainProg()
	{
		if (UnityEngine.Application.isEditor) {
			LoginContext.DoLogin();
			LoginContext login = LoginContext.Instance();
			while (!login.wasLogin && !login.isError) {
				yield return null;
			}
		}
		ResourceLoader.LoadCommonBundles();
		while (!ResourceLoader.IsCommonBundlesReady()) {
			yield return null;
		}
		while (true) {
			CommonPanelUI common = SystemProgram.GetCommonPanelUI();
			if (common != null) {
				if (!common.IsEnabled) {
					common.enable();
				}
				break;
			}
			yield return null;
		}
		DoInitialize();
		string scr = SystemProgram.instance().MainScreenName;
		if (!string.IsNullOrEmpty(scr)) {
			if (!_screens.ContainsKey(scr)) {
				throw new System.Exception("no main screen named: " + scr);
			}
			ChangeScreen(scr);
		} else {
			ChangeScreen(_initStateName);
		}
		_myRoomMode = MyRoomMode.PLAYER;
		// Incremented at the top of each pass, so the first change runs with 0; changeScreenMain
		// uses it for its cleanup cycle, and the avatar load is skipped for 0.
		int changeNum = -1;
		CommonPanelUI commonpanel = null;
		while (true) {
			changeNum += 1;
			try{
				// Loading-indicator calls are guarded because commonpanel may be null; a missing
				// panel just skips them.
				commonpanel = SystemProgram.GetCommonPanelUI();
				commonpanel.killNowLoading();
			}catch(System.Exception e){
			}
			_mode = Mode.STABLE;
			// STABLE: waits here until ChangeScreen queues a request.
			while (_changeScreenReq.Count <= 0) {
				yield return null;
			}
			
			try{
				commonpanel.startNowLoading();
			}catch(System.Exception e){
			}

			_mode = Mode.CHANGING;
			string scn = string.Empty;
			// If dequeueing fails, the queue is reset to a single my_room request and the loop
			// starts over.
			try {
				scn = _changeScreenReq.Dequeue();
				_changingScreenName = scn;
			} catch (System.Exception ce) {
				string ss = "FlowBase2 error: " + ce.ToString();
				
				NetLogger.AppLog(ss, "FlowBase2", 439);
				UnityEngine.Debug.LogError(ss);
				
				_changeScreenReq.Clear();
				_changeScreenReq.Enqueue("my_room");
				continue;
			}
			
			try {
				_changeScreenIsEnd = false;
				StartCoroutine(changeScreenMain(scn, changeNum));
			} catch (System.Exception e) {
			}
			
			// Waits for changeScreenMain to flag completion.
			while (!_changeScreenIsEnd) {
				yield return null;
			}
			
			const string my_room_scene_name = "SMyRoom";

			// Done once: the my-room bundles are fetched, the SMyRoom back and MyRoomBG
			// instantiated, then the bundles unloaded again; later passes skip this because
			// destroyWithout3D keeps _loaded3DScenes.
			if (!_currentObjects.isLoaded3DBack(my_room_scene_name)) {
				ResourceLoader.LoadMyRoomMainBundles();
				while (!ResourceLoader.IsMyRoomMainBundlesReady()) {
					yield return null;
				}
				try {
					_currentObjects.load3DBack(my_room_scene_name);
					NMHBehaviour.instantiateResource("MyRoomBG");
				} catch (System.Exception ex) {
				}
				ResourceLoader.UnloadMyRoomMainBundles(); // アセットすでに読み込まれてるからUnloadしてもよし
			}
			
			// LOADING: every non-null binder of the new screen must report IsReady before
			// continuing.
			_mode = Mode.LOADING;
			foreach (ScreenBinder binder in _currentBinders) {
				if (binder == null) {
					continue;
				}
				while (!binder.IsReady()) {
					yield return null;
				}
			}
			_mode = Mode.CHANGING;
			
			// Calls updateModeChanging each frame until it returns false; an exception leaves
			// stillChanging true, so it is tried again next frame. As defined here it returns
			// false, so the loop ends on its first pass.
			while (true) {
				bool stillChanging = true;
				try {
					stillChanging = updateModeChanging(UnityEngine.Time.smoothDeltaTime);
				} catch (System.Exception se) {
				}
				if (!stillChanging) {
					break;
				}
				yield return null;
			}
			
			// マイルーム遷移時に、ロードが行われているとアバターのロードが行われない
			// ので、マイルームのアバターのロード処理はここに動きます
			// 紐づいているロードが終了してからロードを走らせる必要がある
			try {
				// Skipped on the first change (changeNum 0), and KEEP loads no avatar. The mode
				// then resets to PLAYER, so reqMyRoomModeKeep and reqMyRoomModeFriend affect one
				// change only.
				if (changeNum > 0) {
					MyRoomMode mode = _myRoomMode;
					if (mode == MyRoomMode.PLAYER) {
						SMyRoom.LoadPlayerAvatar();
					} else if (mode == MyRoomMode.FRIEND) {
						SMyRoom.LoadFriendAvatar();
					}
				}
			} catch (System.Exception e) {
			}
			_myRoomMode = MyRoomMode.PLAYER;

			try {
				commonpanel.endNowLoading();
			} catch (System.Exception e) {
			}

			_mode = Mode.STABLE;
			// Back to STABLE to wait for the next request; if one was queued during the change,
			// both this wait and the one at the loop's top pass at once.
			while (_changeScreenReq.Count == 0) {
				yield return null;
			}
		}
	}

	/// <summary>
	/// Polled each frame after binders are ready; returning false ends the changing phase.
	/// </summary>
	protected bool updateModeChanging(float tick)
	{
		return false;
	}

	/// <summary>
	/// Performs one change. The name is unquoted, and a trailing '@' is stripped and turns on
	/// open_last_tab: 'x@' becomes 'x' with the last viewed tab reopened. The name then goes
	/// through reifySceneName, panel icons and notification are cleared, the leaving screen's
	/// post-hooks run once and are removed, and avatar images are released. An exception before
	/// reifySceneName returns leaves name null and ends the change without leaving the current
	/// screen.
	/// </summary>
	protected System.Collections.IEnumerator changeScreenMain(string _name,int _changeNum)
	{
		if (string.IsNullOrEmpty(_name)) {
			throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(_name)");
		}
		string name = null;
		bool open_last_tab = false;
		CommonPanelUI commoncam = null;
		try{//再マイルーム時に落ちる可能性回避
			_name = _name.StripQuote();
			int nlen = _name.Length;
			string last = _name.Substring(nlen-1, 1);
			if (last == "@") {
				_name = _name.Substring(0, nlen-1);
				open_last_tab = true;
			} else {
				open_last_tab = false;
			}
			name = reifySceneName(_name);
			commoncam = SystemProgram.GetCommonPanelUI();
			if (commoncam != null) {
				commoncam.disableAllIcons();
				commoncam.DisableNotification();
			}
			
			//unhook イベント類
			hookPostChangeScreen (_currentScreenName);
			clearHookPostChngeScreen (_currentScreenName);
			
			CurrentUIData cui = CurrentUIData.Instance ();
			if (cui != null) {
				cui.clearAllAvatarAtlases();
			}
			AvatarImageDownloader.DestroyAll();
		}catch(System.Exception e){
		}


		if (name == null) {
			_changeScreenIsEnd = true;
			yield break;
		}
		// Registered screen: tear down, unload, then build; names not registered go to
		// SystemProgram.ChangeScene instead. Previous binder types are recorded before the binders
		// are destroyed, since keepBinderTypesOfPreviousScreen reads _currentBinders.
		if (_screens.ContainsKey(name)) {
			try{
				keepBinderTypesOfPreviousScreen();
				destroyScreenBinders();
			}catch(System.Exception e){
			}

			try{
				_currentObjects.destroyWithout3D();
			}catch(System.Exception e){
			}
			yield return null;

			// Waits for any my-room character load to finish before unloading unused assets.
			while(MyRoomCharacterLoader.Instance().IsLoading){
				yield return null;
			}

			UnityEngine.AsyncOperation rus = UnityEngine.Resources.UnloadUnusedAssets();
			yield return rus;
			ResourceLoader.UnloadAtScreenChange();
			yield return null;
		
			try{
				// Every 8th change (changeNum 0, 8, 16) forces a collection; at 4, 12, 20 the
				// common bundles are disposed and reloaded instead, so the two heavy steps never
				// fall on the same change.
				if(_changeNum % 8 == 0){
					System.GC.Collect();
					System.GC.WaitForPendingFinalizers();

				}
			}catch(System.Exception e){
			}

			if(_changeNum % 8 == 4){
				ResourceLoader.DisposeCommonBundles();
				ResourceLoader.LoadCommonBundles();
				while (!ResourceLoader.IsCommonBundlesReady()) {
					yield return null;
				}
			}
			
			try{
				// The current screen and name are set before buildScreen so opening binders see
				// the new screen; the background is enabled for every screen but the init one, and
				// the my-room 3D is made visible.
				Screen scrn = _screens[name];
				_currentScreen = scrn;
				_currentScreenName = name;
				if (open_last_tab) {
					scrn.openLastViewedTab();
				}
				if (name != _initStateName && commoncam != null) {
					commoncam.EnableBackground();
				}
				SMyRoom.MakeVisible(true);
				_currentBinders = scrn.buildScreen(this.gameObject, this);
			}catch(System.Exception e){
			}
		} else {
			//nameがScreenではない場合
			SystemProgram.ChangeScene(name);
		}
		// Set on both paths, releasing mainProg's wait.
		_changeScreenIsEnd = true;

	}

	/// <summary>
	/// Maps a requested name to the target and updates history. '$$' means back: entries are popped
	/// while the current screen name is anywhere in the stack, then the top is used without
	/// pushing, or the init screen if the stack is empty. With history [init, A, B] (top B) and
	/// current B, '$$' pops B and returns A. The init name resets history to itself, other names
	/// are pushed, and a root screen name finally resets history to just itself.
	/// </summary>
	protected string reifySceneName(object _name)
	{
		if (string.IsNullOrEmpty((string)_name)) {
			throw new System.Exception("invalid null or empty screen name");
		}

		object _finalName = _name;

		dumpScreenHistory();

		// for GoBack Scene
		if (_finalName.Equals("$$")) {
			while (_screenHistory.Contains(_currentScreenName)) {
				_screenHistory.Pop();
				
			}
			if (_screenHistory.Count > 0) {
				
				_finalName = _screenHistory.Peek();
			} else {
				_finalName = _initStateName;
			}
		} else if (_finalName.Equals(_initStateName)) {
			_screenHistory.Clear();
			_screenHistory.Push((string)_finalName);
		} else {
			
			_screenHistory.Push((string)_finalName);
		}
		
		foreach (string scrnname in rootScrnList) {
			if (scrnname.Equals(_finalName)) {
				_screenHistory.Clear();
				_screenHistory.Push((string)_finalName);
				break;
			}
		}
		return (string)_finalName;
	}
		
	protected void dumpScreenHistory()
	{
		string str = string.Empty;
		foreach (string name in _screenHistory) {
			str += name + "/";
		}
	}
	
	/// <summary>
	/// Closes and destroys each current binder component, then empties the list; record binder
	/// types before calling this.
	/// </summary>
	protected void destroyScreenBinders()
	{
		foreach (ScreenBinder binder in _currentBinders) {
			binder.Close();
			UnityEngine.Object.Destroy(binder);
		}
		_currentBinders.ClearAndTrim();
	}

	/// <summary>
	/// Replaces the recorded types with those of the binders still current.
	/// </summary>
	protected void keepBinderTypesOfPreviousScreen ()
	{
		_prevBinderTypeList.ClearAndTrim();
		foreach (ScreenBinder binder in _currentBinders) {
			_prevBinderTypeList.Add(binder.GetType());
		}
	}

	/// <summary>
	/// Lets the new screen's binders ask whether the screen just left had a binder of this type;
	/// only an exact type match counts, not a subclass.
	/// </summary>
	public bool isPreviousScreenBinderType(System.Type type)
	{
		foreach (System.Type stype in _prevBinderTypeList) {
			if (stype == type) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rejects empty names and keeps at most one pending request: while one is queued, further
	/// calls are dropped, so the first request wins. Because mainProg dequeues at the start of a
	/// change, a request made during a change is kept and served right after it.
	/// </summary>
	public void ChangeScreen(string _name)
	{
		if (string.IsNullOrEmpty(_name)) {
			throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(_name)");
		}
		if (_changeScreenReq.Count <= 0) {
			_changeScreenReq.Enqueue(_name);
		}
	}


	public void ChangeInitScreen()
	{
		ChangeScreen(_initStateName);
	}

	public string InitStateName {
		get {
			return _initStateName;
		}
		set {
			_initStateName = value;
		}
	}
	
	public string CurrentScreenName {
		get {
			return _currentScreenName;
		}
	}

	public Boo.Lang.List<System.Type> PrevBinderTypeList {
		get {
			return _prevBinderTypeList;
		}
	}

	public Screen CurrentScreen {
		get {
			return _currentScreen;
		}
	}
	
	public UIObjectEnvironment UIObjects {
		get {
			return _currentObjects;
		}
	}

	/// <summary>
	/// Event handlers run only in STABLE mode with a current screen; messages during a change,
	/// while loading or before the first screen are dropped.
	/// </summary>
	public override void OnUIMessage(string param)
	{
		if (_mode != Mode.STABLE) {
			return;
		}
		if (_currentScreen != null) {
			_currentObjects.invokeEventHandler(param);
		}
	}

	/// <summary>
	/// Requires a non-empty, unused name and an init action; a duplicate name throws rather than
	/// replacing the screen.
	/// </summary>
	public Screen addScreen(string _name, string _displayname, System.Action _initmethod)
	{
		if (string.IsNullOrEmpty(_name)) {
			throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(_name)");
		}
		if (_initmethod == null) {
			throw new Boo.Lang.Runtime.AssertionFailedException("_initmethod != null");
		}
		if (hasScreen(_name)) {
			throw new Boo.Lang.Runtime.AssertionFailedException("not hasScreen(_name)");
		}
		Screen scrn = new Screen(_name, _displayname, _initmethod);
		_screens.Add(_name, scrn);
		return scrn;
	}
	
	public bool hasScreen(string _name)
	{
		return _screens.ContainsKey(_name);
	}

	/// <summary>
	/// The screen must already be registered through addScreen.
	/// </summary>
	public void addScreenBinder(string _name, System.Type _binderType)
	{
		if (string.IsNullOrEmpty(_name)) {
			throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(_name)");
		}
		if (_binderType == null) {
			throw new Boo.Lang.Runtime.AssertionFailedException("_binderType != null");
		}
		if (!hasScreen(_name)) {
			throw new Boo.Lang.Runtime.AssertionFailedException("hasScreen(_name)");
		}
		_screens[_name].addBinderType(_binderType);
	}

	/// <summary>
	/// Only retitles an existing main window; reading MainWindow also repositions it and calls
	/// slideInStart.
	/// </summary>
	public void setScreenTitle(string s)
	{
		if (_currentObjects.hasMainWindow()) {
			_currentObjects.MainWindow.Title = s;
		}
	}

	/// <summary>
	/// Adds a text child whose button carries scene as its parameter; the click casts it back and
	/// queues ChangeScreen, so scene can also be '$$' or end in '@'.
	/// </summary>
	public WindowChild addMenu(WindowRoot win, string label, string scene)
	{
		if (win == null) {
			throw new Boo.Lang.Runtime.AssertionFailedException("win != null");
		}
		if (string.IsNullOrEmpty(label)) {
			throw new Boo.Lang.Runtime.AssertionFailedException("not string.IsNullOrEmpty(label)");
		}
		WindowChild child = win.newChild(WindowChild.CType.TEXT);
		child.setButton(0, label, scene,
		                delegate(object p) {
			string sc = p as string;
			this.ChangeScreen(sc);
		});
		return child;
	}
	
	/// <summary>
	/// Gets or creates the main window through MainWindow, adds the menu entry and sets or clears
	/// its new mark.
	/// </summary>
	public WindowChild addMenuToMainWindow(string label, string scene, bool newMark)
	{
		WindowChild child = addMenu(_currentObjects.MainWindow, label, scene);
		if (newMark) {
			child.EnableNewMark();
		} else {
			child.DisableNewMark();
		}
		return null;
	}

	public bool check_nakama()
	{
		return UserData.Instance().notification.isFriendNew();
	}

	public bool check_item()
	{
		return UserData.Instance().notification.isItemNew();
	}

	/// <summary>
	/// The label is given explicitly; the overload below takes it from the icon description table.
	/// </summary>
	public void setBottomIcon(int idx, string spriteName, string label, System.Action handler, bool highlight)
	{
		CommonPanelUI pan = SystemProgram.GetCommonPanelUI();
		pan.EnableBottomIcon(idx, spriteName, label, handler);
		if (highlight) {
			pan.HightLightBottomIcon(idx);
		}
	}
	
	/// <summary>
	/// Uses iconDescription, so an unregistered sprite gets an empty label.
	/// </summary>
	public void setBottomIcon(int idx, string spriteName, System.Action handler, bool highlight)
	{
		CommonPanelUI pan = SystemProgram.GetCommonPanelUI();
		string desc = iconDescription(spriteName);
		pan.EnableBottomIcon(idx, spriteName,desc , handler);
		if (highlight) {
			pan.HightLightBottomIcon(idx);
		}
	}

	/// <summary>
	/// Ignores empty icon names; a later call for the same icon replaces its text.
	/// </summary>
	public void setIconDescription(string icon_name, string desc)
	{
		if (string.IsNullOrEmpty(icon_name)) {
			return;
		}
		_iconDescription[icon_name] = desc;
	}
	
	public string iconDescription(string icon_name)
	{
		if (_iconDescription.ContainsKey(icon_name)) {
			return _iconDescription[icon_name];
		} else {
			return string.Empty;
		}
	}
	
	/// <summary>
	/// Shows s as the common panel notification; changeScreenMain hides it again on each change.
	/// </summary>
	public string setYellowTapeText(string s)
	{
		CommonPanelUI pan = SystemProgram.GetCommonPanelUI();
		pan.EnableNotification(s);
		return null;
	}
	
	public void hideYellowTapeText()
	{
		CommonPanelUI pan = SystemProgram.GetCommonPanelUI();
		pan.DisableNotification();
	}
	
	public WindowRoot createWindow()
	{
		return _currentObjects.createWindow();
	}

	public WindowRoot lastOpenedWindow()
	{
		return _currentObjects.LastOpenedWindow;
	}

	public SelectItem createTabWindow()
	{
		return _currentObjects.createTabWindow();
	}

	public SelectItem tabWindow()
	{
		return _currentObjects.TabWindow;
	}

	public UnityEngine.GameObject loadResource(string path)
	{
		return _currentObjects.loadResource(path);
	}

	public UnityEngine.GameObject loadResource(string path, string param)
	{
		return _currentObjects.loadResource(path, param);
	}

	public void addEventHandler(string eventname, System.Action handler)
	{
		_currentObjects.addEventHandler(eventname, handler);
	}

	public PopupBoard openPopupBoard(string prefab)
	{
		return _currentObjects.openPopupBoard(prefab);
	}
	
	public PopupBoard openPopupBoard()
	{
		return _currentObjects.openPopupBoard();
	}

	/// <summary>
	/// One OK button carrying ok as its parameter; the click delegate invokes it when non-null.
	/// </summary>
	public void openErrorPopupBoard(string title, string text, System.Action ok)
	{
		PopupBoard pop = openPopupBoard();
		pop.Title = title;
		pop.Text = text;
		pop.SetButton(0, "OK", ok,
		              delegate(object p) {
			System.Action da = p as System.Action;
			if (da != null) {
				da();
			}
		});
		pop.AddCloseHandler(0);
	}
	
	/// <summary>
	/// Both buttons carry the popup itself as their parameter, so after running yes or no the
	/// delegate closes that same board.
	/// </summary>
	public PopupBoard openYesNoBoard(string title, string text, System.Action yes, System.Action no)
	{
		PopupBoard popup = openPopupBoard();
		popup.Title = title;
		popup.Text = text;
		popup.SetButton(0, "YES", popup, delegate(object p) {
			if (yes != null) {
				yes();
			}
			this.closePopupBoard(p as PopupBoard);
		});
		popup.SetButton(1, "NO", popup, delegate (object p) {
			if (no != null) {
				no();
			}
			this.closePopupBoard(p as PopupBoard);
		});
		return popup;
	}

	public void closePopupBoard(PopupBoard pop)
	{
		_currentObjects.closePopupBoard(pop);
	}

	public void closePopupBoardAll()
	{
		_currentObjects.closePopupBoardAll();
	}

	public PopupBoard lastOpenedPopup()
	{
		return _currentObjects.LastOpenedPopup;
	}

	/// <summary>
	/// The button prefab is tracked in _resources, so it disappears at the next screen change. The
	/// text goes to a descendant label named Label and the handler to a UIMessageSender on the
	/// root, each only if found; the object is then parented to the main panel at (x, y, 0) with
	/// unit scale.
	/// </summary>
	public void createButton(float x, float y, string text, string prefab, System.Action handler)
	{
		UnityEngine.GameObject go = _currentObjects.loadPrefab(prefab);
		NMHLabel label = go.FindComponentInDescendants<NMHLabel>("Label");
		if (label != null) {
			label.text = text;
		}
		UIMessageSender sender = go.GetComponent<UIMessageSender>();
		if (sender != null) {
			sender.SetHandler(handler);
		}
		_currentObjects.MainPanel.AddChild(go);
		go.SetLocalPosition(x, y, 0);
		go.SetLocalScale(new UnityEngine.Vector3(1, 1, 1));
	}

	/// <summary>
	/// Like loadPrefab, but parented to the main panel when instantiation succeeds.
	/// </summary>
	public UnityEngine.GameObject loadNoCameraNGUIPrefab(string prefab)
	{
		UnityEngine.GameObject go = _currentObjects.loadPrefab(prefab);
		if (go != null) {
			_currentObjects.MainPanel.AddChild(go);
		}
		return go;
	}
	
	/// <summary>
	/// Requires a current screen, as CurrentScreenOptions does.
	/// </summary>
	public bool hasScreenOption(string opt)
	{
		return _currentScreen.Options.ContainsKey(opt);
	}

	/// <summary>
	/// Returns null for a missing key.
	/// </summary>
	public string getScreenOption(string opt)
	{
		if (!hasScreenOption(opt)) {
			return null;
		}
		return _currentScreen.Options[opt];
	}
	
	/// <summary>
	/// Indexes windows in creation order; an out-of-range index gives null, so wid 3 with three
	/// windows returns null.
	/// </summary>
	public WindowRoot getWindow(int wid)
	{
		int num = _currentObjects.Windows.Count;
		if (wid < 0 || wid >= num) {
			return null;
		}
		WindowRoot[] window_array = (_currentObjects.Windows.ToArray());
		return window_array[wid];
	}

	public WindowChild getWindowChild(int wid, int childID)
	{
		WindowRoot win = getWindow(wid);
		if (win != null) {
			return win.getChild(childID);
		} else {
			return null;
		}
	}

	/// <summary>
	/// Prefixes 'event_', so a handler added with addEventHandler("event_x", h) receives
	/// throwEvent("x"). Throws if no instance has run Awake.
	/// </summary>
	public static void throwEvent(string param)
	{
		if (_currentInstance != null) {
			_currentInstance.OnUIMessage("event_" + param);
		} else {
			throw new System.Exception("no FlowBase2(or FlowTable) instance");
		}
	}

	public static void hookPostEvent(string screen, object handler)
	{
		if (_currentInstance != null) {
			_currentInstance.addHookPostChangeScreen(screen, handler);
		} else {
			throw new System.Exception("no FlowBase2(or FlowTable) instance");
		}
	}

	public static void unhookPostEvent(string screen, object handler)
	{
		if (_currentInstance != null) {
			_currentInstance.delHookPostChangeScreen(screen, handler);
		} else {
			throw new System.Exception("no FlowBase2(or FlowTable) instance");
		}
	}

	/// <summary>
	/// The screen's text is prefixed with 'post_' to form the key; handlers that are not already
	/// ICallable are coerced through the Boo runtime before being stored.
	/// </summary>
	public void addHookPostChangeScreen(object screen, object handler)
	{
		string iname = "post_" + screen;
		if (!_hookEvents.ContainsKey(iname)) {
			_hookEvents [iname] = new System.Collections.Generic.List<Boo.Lang.ICallable>();
		}
		var alist = _hookEvents [iname];
		Boo.Lang.ICallable callable = handler as Boo.Lang.ICallable;
		if (callable == null) {
			callable = (Boo.Lang.ICallable)Boo.Lang.Runtime.RuntimeServices.Coerce(handler, typeof(Boo.Lang.ICallable));
		}
		alist.Add (callable);
	}

	/// <summary>
	/// Removes the first entry equal to the handler, coerced as in addHookPostChangeScreen; unknown
	/// screens are ignored.
	/// </summary>
	public void delHookPostChangeScreen(object screen, object handler)
	{
		string iname = "post_" + screen;
		if (_hookEvents.ContainsKey(iname)) {
			var alist = _hookEvents [iname];
			Boo.Lang.ICallable callable = handler as Boo.Lang.ICallable;
			if (callable == null) {
				callable = (Boo.Lang.ICallable)Boo.Lang.Runtime.RuntimeServices.Coerce(handler, typeof(Boo.Lang.ICallable));
			}
			alist.Remove (callable);
		}
	}

	/// <summary>
	/// Drops every hook for the screen; changeScreenMain calls it right after hookPostChangeScreen,
	/// so hooks fire once per departure.
	/// </summary>
	public void clearHookPostChngeScreen (object screen)
	{
		string iname = "post_" + screen;
		if (_hookEvents.ContainsKey (iname)) {
			_hookEvents.Remove (iname);
		}
	}

	/// <summary>
	/// Calls each non-null hook with no arguments, in registration order.
	/// </summary>
	public void hookPostChangeScreen(object screen)
	{
		string iname = "post_" + screen;
		if (_hookEvents.ContainsKey(iname)) {
			var alist = _hookEvents [iname];
			foreach(var act in alist) {
				if (act != null) {
					act.Call (new object[0]);
				}
			}
		}
	}

	/// <summary>
	/// Throws rather than returning null before any Awake has run.
	/// </summary>
	public static FlowBase2 Instance()
	{
		if (_currentInstance == null) {
			throw new System.Exception("no FlowBase2 instance");
		}
		return _currentInstance;
	}

	/// <summary>
	/// Applies to the next completed change only; mainProg resets it to PLAYER afterwards.
	/// </summary>
	public void reqMyRoomModeKeep()
	{
		_myRoomMode = MyRoomMode.KEEP;
	}

	public void reqMyRoomModeFriend()
	{
		_myRoomMode = MyRoomMode.FRIEND;
	}

	/// <summary>
	/// Opens the OpenSocialUtil legal document and queues ChangeScreen(scrn) from its completion
	/// callback.
	/// </summary>
	public void tokushoho(string scrn)
	{
		OpenSocialUtil sutil = OpenSocialUtil.getInstance();
		sutil.openDocumentTypeLegal(
		                            delegate() {
			this.ChangeScreen(scrn);
		});
	}


	/// <summary>
	/// Same pattern: the screen change is queued when the currency purchase callback runs.
	/// </summary>
	public void buyRankerCoin(string scrn)
	{
		OpenSocialUtil sutil = OpenSocialUtil.getInstance();
		sutil.buyGameCurrency(
			delegate() {
				this.ChangeScreen(scrn);
			}
		);
	}

	public void douijikou(string scrn)
	{
		OpenSocialUtil sutil = OpenSocialUtil.getInstance();
		sutil.openDocumentTypeAgreement(
			delegate() {
				this.ChangeScreen(scrn);
			}
		);
	}

	public void toiawase(string scrn)
	{
		OpenSocialUtil sutil = OpenSocialUtil.getInstance();
		sutil.openDocumentTypeContact(delegate() {
			this.ChangeScreen(scrn);
		});
	}

	/// <summary>
	/// Static; touches no instance state.
	/// </summary>
	public static void clearAllScreenStates()
	{
		ScreenItemSelectBase.ClearAllViewHistory();
		SumahoMenu.ForgetLastPage();
	}

	/// <summary>
	/// Asks for confirmation: YES runs logoutMain, NO goes back through '$$'.
	/// </summary>
	public void logout()
	{
		this.openYesNoBoard(
			"ログアウト",
			"ログアウトしますか？",
			delegate() {

				this.logoutMain();

			},
			delegate() {
				this.ChangeScreen("$$");
			}
		);
	}

	/// <summary>
	/// On a true result the common panel is disabled and s_startup is opened through
	/// ChangeAlmighty; a false result or an error goes back with '$$'.
	/// </summary>
	public void logoutMain()
	{
		LoginContext.Instance().logout(
			delegate(bool b) {
				if (b) {// LOGOUT WITH REVOKE
					SystemProgram.GetCommonPanelUI().disable();
					SystemProgram.ChangeAlmighty("s_startup", true);
				} else {
					ChangeScreen("$$");
				}
			},
			delegate(object e) {
				ChangeScreen("$$");
			}
		);
	}

}

}
