/*
 * Runs one tutorial step at a time through a single shared component. The static entry points
 * fetch the Tutorial component on a root object, creating that object if it is missing, and queue
 * a Step looked up by name. A coroutine started in Awake waits for a queued step and instantiates
 * the Tutorial2D prefab for it. It then polls until the UI stops being busy or a termination is
 * requested, and finally destroys the UI and clears the request. Progress is the highest _stepList
 * index started so far, and IsPassed compares against it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TutorialBase : NMHBehaviour
{
	[System.Serializable]
	public class Step
	{
		public string name;
		public Boo.Lang.List<string> text;
		public string buttonPath;
		public int windowPos;
		public int windowHeight;
		public object parameter;
		public bool withNextButton;
		public System.Action<object> handler;
		public bool enableUI;
		public bool arrowPosFlag;
		public Vector3 arrowPos;
		public float arrowRot;
		public Color textColor;
		public bool arrowDisplayOnly;
		public bool noArrowTarget;
		public string textParam;
		public bool keepBtnMsgSending;

		/// <summary>
		/// withNextButton defaults to true, textColor defaults to opaque black, and text starts as
		/// an empty list.
		/// </summary>
		public Step()
		{
			text = new Boo.Lang.List<string>();
			windowPos = -99999999;
			windowHeight = -1;
			withNextButton = true;
			arrowPos = default(Vector3);
			textColor    = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		}

		/// <summary>
		/// Equality uses only name, so two steps with the same name compare equal even when their
		/// other fields differ.
		/// </summary>
		public override bool Equals (object obj)
		{
			Step step = obj as Step;
			if (step != null) {
				return step.name == name;
			}
			return false;
		}

		/// <summary>
		/// Passes the step's own parameter to the handler, and does nothing when no handler is set.
		/// </summary>
		public void invokeTermHandler()
		{
			if (handler != null) {
				handler(parameter);
			}
		}
	}

	[System.NonSerialized]
	static Tutorial _instance;
	[System.NonSerialized]
	static Tutorial __instance;

	protected Dictionary<string, Step> _stepTable;
	protected List<string> _stepList;
	public Tutorial2D _tuto2d;
	
	Step _reqStep;
	bool _reqTerm;
	
	/// <summary>
	/// Highest _stepList index of any step started so far; -1 means none has been started.
	/// </summary>
	public int _currentProgressIndex;

	public TutorialBase()
	{
		_stepTable = new Dictionary<string, Step>();
		_stepList = new List<string>();

		_currentProgressIndex = -1;
	}

	[System.NonSerialized]
	public static int TUTO_STATE_AFTER_CHARMAKE = 100;
	[System.NonSerialized]
	public static int TUTO_STATE_AFTER_1ST_PVP = 200;
	[System.NonSerialized]
	public static int TUTO_STATE_AFTER_MISSION = 300;
	[System.NonSerialized]
	public static int TUTO_STATE_AFTER_EQUIP = 400;
	[System.NonSerialized]
	public static int TUTO_STATE_AFTER_2ND_PVP = 500;

	[System.NonSerialized]
	private static string OBJNAME = "__Tutorial__";
	
	[System.NonSerialized]
	private static int _tutorialState = 4095;

	public static void Start( string stepName ) {
		Start( stepName, null );
	}
	/// <summary>
	/// term runs first because start(Step) refuses a new step while a UI or a pending request still
	/// exists.
	/// </summary>
	public static void Start(string stepName, string textArg)
	{
		Tutorial tt = Instance();
		tt.term();
		tt.start(stepName, textArg);
	}
	public static bool IsBusy()
	{
		Tutorial tt = Instance();
		return tt.isBusy();
	}
	public static void Term()
	{
		Tutorial tt = Instance ();
		tt.term ();
	}

	public static void EnableUI()
	{
		Tutorial2D.EnableUIAll();
	}

	public static void DisableUI()
	{
		Tutorial2D.DisableUIAll();
	}

	public static void DisableUIWithout(string objpath)
	{
		Tutorial2D.DisableUIWithout(objpath, delegate() {});
	}
	public static void DisableUIWithout(GameObject obj)
	{
		Tutorial2D.DisableUIWithout(obj, delegate() {});
	}

	public static bool IsInTutorial()
	{
		return (_tutorialState != 4095) ? true : false;
	}
	public static void SetTutorialEnd()
	{
		_tutorialState = 4095;
	}
	public static void SetTutorialState(int lev)
	{
		_tutorialState = lev;
	}
	public static bool IsPassed(string sname)
	{
		Tutorial tt = Instance ();
		return tt.isPassed (sname);
	}

	/// <summary>
	/// Finds the object by root path, or creates it and keeps it across scene loads. It caches
	/// whatever ExtensionModule.SetComponent returns, and a null result throws.
	/// </summary>
	public static Tutorial Instance()
	{
		if (__instance == null) {
			GameObject obj = GameObject.Find("/" + OBJNAME);
			if (obj == null) {
				obj = new GameObject(OBJNAME);
				UnityEngine.Object.DontDestroyOnLoad(obj);
			}
			__instance = ExtensionModule.SetComponent<Tutorial>(obj);
		}
		if (__instance == null) throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
		return __instance;
	}

	/// <summary>
	/// initializeTable must fill the tables before the coroutine can act on any request.
	/// </summary>
	public void Awake()
	{
		initializeTable();
		StartCoroutine (main ());
	}

	/// <summary>
	/// Each pass of the outer loop handles one requested step from start to teardown.
	/// </summary>
	IEnumerator main()
	{
		while (true) {
			while (_reqStep == null) yield return null;

			GameObject obj = instantiateResource ("UI/tutorial/Tutorial2D");
			_tuto2d = ExtensionModule.SetComponent<Tutorial2D>(obj);
			if (_tuto2d == null) throw new Boo.Lang.Runtime.AssertionFailedException("_tuto2d != null");

			_tuto2d.start(_reqStep);
			// Reset after the UI starts, so a term from an earlier step cannot end this one at
			// once.
			_reqTerm = false;
			// 自分からTermさせるか、外から _reqTermを操作して
			while (!_reqTerm && _tuto2d.isBusy()) {
				yield return null;
			}

			// Clears _reqStep so the loop waits for the next request. If term already destroyed
			// the UI, this does nothing.
			killTuto2D();
		}
	}

	/// <summary>
	/// True from the moment a step is requested, before its UI exists, until killTuto2D clears the
	/// request.
	/// </summary>
	public bool isBusy()
	{
		return (_reqStep != null);
	}
	
	public void term()
	{
		_reqTerm = true;

		killTuto2D ();
	}
	/// <summary>
	/// _reqStep is cleared only when a UI exists, so a request still waiting for its UI survives
	/// this call.
	/// </summary>
	private void killTuto2D()
	{
		if (_tuto2d != null) {
			GameObject.Destroy((_tuto2d as Component).gameObject);

			_tuto2d = null;
			_reqStep = null;
		}
	}
	
	/// <summary>
	/// Example: with _stepList a,b,c and progress 1, starting a (index 0) leaves progress at 1, and
	/// starting c raises it to 2.
	/// </summary>
	public bool start(Step step, string textArg)
	{
		if (step == null || _tuto2d != null || _reqStep != null) {
			return false;
		}
		_reqStep = step;
		// textParam is written onto the shared Step from the table, replacing any value from an
		// earlier start.
		_reqStep.textParam = textArg;
		
		int idx = _stepList.IndexOf(step.name);
		if (idx >= _currentProgressIndex) {
			_currentProgressIndex = idx;
		}
		return true;
	}
	public bool start(string stepName) {
		start(stepName, null);
		return false;
	}
	public bool start(string stepName, string textArg)
	{
		// Unknown step names are ignored without an error.
		if( !_stepTable.ContainsKey( stepName ) ) return false;
		if (_stepTable[ stepName ] == null) throw new Boo.Lang.Runtime.AssertionFailedException("_stepTable[stepName] != null");
		start( _stepTable[ stepName ], textArg );
		return false;
	}

	/// <summary>
	/// The current step counts as passed. A name missing from _stepList throws instead of returning
	/// false.
	/// </summary>
	public bool isPassed(string sname) {
		int idx = _stepList.IndexOf(sname);
		if( idx < 0 ) throw new Exception("tutorial error");
		return (idx <= _currentProgressIndex);
	}


	
	// to be overridden
	protected override void initializeTable	()
	{
	}
	
}
