/*
 * Shows tutorial steps in a window with text, an optional next button and a pointing arrow. start
 * hands one step at a time to the main coroutine, which Awake launches. main lays out the window
 * and limits UI input to the button or to the object at the step's button path. It then waits
 * until that input fires or term is called, runs the step's term handler and clears the step.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
[System.Serializable]
public partial class Tutorial2D:NMHBehaviour {
	/// <summary>
	/// When set, Awake fills the window with sample text first.
	/// </summary>
	public bool でバッグテスト;
	public UnityEngine.Transform 説明ウィンドウジオメトリ;
	public NMHLabel 説明テキスト;
	public int テキスト折り返し文字数;
	public WindowChild.Button ボタン;
	public UnityEngine.Transform ウィンドウ枠ジオメトリ;
	public UnityEngine.Transform ボタンジオメトリ;
	public UnityEngine.GameObject 矢印根元;
	public float 矢印オフセットY = 40;
	public bool 矢印おいかけすいっち = true;
	public UnityEngine.Transform カメラ;
	protected TutorialBase.Step _currentStep;
	/// <summary>
	/// Set by term to break main's wait loop. main then skips the handler, since term already ran
	/// it.
	/// </summary>
	protected bool _reqTerm = false;
	
	public bool _debug {
		get { return でバッグテスト; }
	}
	public UnityEngine.Transform WindowTransform {
		get { return 説明ウィンドウジオメトリ; }
	}
	public NMHLabel BodyText {
		get { return 説明テキスト; }
	}
	public int WrapTextLength {
		get { return テキスト折り返し文字数; }
	}
	public WindowChild.Button Button {
		get { return ボタン; }
	}
	public UnityEngine.Transform BorderTransform {
		get { return ウィンドウ枠ジオメトリ; }
	}
	public UnityEngine.Transform ButtonTransform {
		get { return ボタンジオメトリ; }
	}
	public UnityEngine.GameObject ArrowRoot {
		get { return 矢印根元; }
	}
	public float ArrowOffset {
		get { return 矢印オフセットY; }
	}
	public bool ArrowUpdate {
		get { return 矢印おいかけすいっち; }
	}
	public UnityEngine.Transform MainCamera {
		get { return カメラ; }
	}
	
	public void Awake() {
		if(_debug) debugTest();
		StartCoroutine(main());
	}
	public void setWindowPosition(int y) {
		int ny = y;
		UnityEngine.Vector3 pos = WindowTransform.localPosition;
		pos.y = ny;
		WindowTransform.localPosition = pos;
	}
	
	public void setWindowHeight(int h) {
		int vy = h;
		UnityEngine.Vector3 bscl = BorderTransform.localScale;
		bscl.y = vy;
		BorderTransform.localScale = bscl;
		
		// The button is placed at 28 minus the height, e.g. height 100 puts it at -72, so it
		// follows the bottom of the scaled border.
		int btny = 28 - h;
		UnityEngine.Vector3 butns = ButtonTransform.localPosition;
		butns.y = btny;
		ButtonTransform.localPosition = butns;
	}
	
	protected IEnumerator main() {
		while(true) {
			while(_currentStep == null) yield return null;
			
			string fulltext = string.Empty;
			foreach( string t in _currentStep.text )
				fulltext += t;
			setText(fulltext, _currentStep.textColor, _currentStep.textParam);
			
			// A windowPos of -99999 or lower keeps the current position, and a windowHeight of
			// zero or less keeps the current height.
			if( _currentStep.windowPos > -99999 )
				setWindowPosition( _currentStep.windowPos );
			if( _currentStep.windowHeight > 0 )
				setWindowHeight( _currentStep.windowHeight );
			
			ArrowRoot.SetActiveRecursively(false);
			
			bool next = false;
			GameObject target = null;
			string btnpath = _currentStep.buttonPath;
			
			if( _currentStep.withNextButton ) {
				// With a next button only that button gets input. The arrow points at the button
				// path only when arrowDisplayOnly is set.
				Button.set(_=> next = true);
				DisableUIWithout(Button.obj, ()=>{});
				if( _currentStep.arrowDisplayOnly && !string.IsNullOrEmpty(btnpath) ) {
					GameObject go = GameObject.Find(btnpath);
					if( go != null ) target = go;
				}
			} else if( !string.IsNullOrEmpty(btnpath) ) {
				GameObject go = GameObject.Find(btnpath);
				if( go != null ) {
					UIMessageSender msgSender
					  = go.GetComponent(typeof(UIMessageSender)) as UIMessageSender;
					// With a UIMessageSender, its handler ends the step. Otherwise the enableOnly
					// callback does.
					if( msgSender != null ) {
						if(_currentStep.keepBtnMsgSending)
							msgSender.keepMessageSending = true;
						msgSender.AddHandler(()=>next = true);
						DisableUIWithout(go, ()=>{});
					} else {
						DisableUIWithout(go, ()=> {next = true;});
					}
				}
				// If the path finds nothing, next is never set here, and the step ends only
				// through term.
				if( go != null ) {
					target = go;
					Button.activate(false);
				}
				
			} else {
				Button.activate(false);
			}
		
			if( _currentStep.enableUI ) {
				EnableUIAll();
			}
			
			// Without a target the arrow can still show, but adjustArrow only places it when the
			// step's arrowPosFlag is set.
			bool displayArrow = target != null || (_currentStep.noArrowTarget && _currentStep.arrowDisplayOnly);
			if( displayArrow ) ArrowRoot.SetActiveRecursively(true);
			
			_reqTerm = false;
			while( !next && !_reqTerm ) {
				if( displayArrow ) adjustArrow( target );
				yield return null;
			}
			// A step ended by term already had its handler run and was cleared.
			if(!_reqTerm && _currentStep != null )_currentStep.invokeTermHandler();
			_currentStep = null;
			ArrowRoot.SetActiveRecursively(false);
		}
	}
	
	
	
	/// <summary>
	/// Walks up the parents to the first transform with a Camera, or returns null.
	/// </summary>
	protected UnityEngine.Transform findCamera(UnityEngine.Transform t) {
		if(t == null) return null;
		if(((t).gameObject.GetComponent(typeof(UnityEngine.Camera))) != null) return t;
		return findCamera(t.parent);
	}
	
	protected void adjustArrow(UnityEngine.GameObject o) {
		if( !ArrowUpdate ) return;
		TutorialBase.Step step = _currentStep;
		if( step == null ) return;
		if( step.arrowPosFlag ) {
			ArrowRoot.transform.localPosition = step.arrowPos;
			ArrowRoot.transform.localRotation = UnityEngine.Quaternion.AngleAxis(step.arrowRot, new UnityEngine.Vector3(0,0,1));
		}else if( o != null ) {
			UnityEngine.Transform t = o.transform;
			UnityEngine.Vector3 pos = t.position;
			
			UISprite txt = o.GetComponent(typeof(UISprite)) as UISprite;
			if( txt != null ) {
				// Sprite targets are pointed at half a local unit up the target's y axis.
				pos = t.TransformPoint(0, 0.5f, 0);
			}
			UnityEngine.Transform parent = ArrowRoot.transform.parent;
			// The world point is converted into the arrow parent's space, then raised by
			// ArrowOffset.
			UnityEngine.Vector3 src = parent.InverseTransformPoint(pos);
			src.y = src.y + ArrowOffset;
			ArrowRoot.transform.localPosition = src;
		}
	}

	protected void setText( string text, UnityEngine.Color col ) {
		setText(text, col, null);
	}
	protected void setText( string text, UnityEngine.Color col, string param ) {
		// param fills the text's format placeholders.
		if(param == null) 	BodyText.text = ExtensionModule.WrapText(text, WrapTextLength);
		else				BodyText.text = ExtensionModule.WrapText( string.Format(text, param), WrapTextLength);
		BodyText.color = col;
	}
	
	protected void debugTest() {
		Button.set(_=>{});
		setText("すげーながいてきすとやるよー。なげー、なげーなげーなげーなげーなげーなげーなげーなげーなげーなげーなげーなげーなげーみげみげみげ", new UnityEngine.Color(1,1,0,1));
		setWindowPosition(110);
		setWindowHeight(100);
	}
	
	public bool isBusy() {
		return _currentStep != null;
	}
	
	public bool start(TutorialBase.Step step) {
		return start(step, null, null);
	}
	public bool start(TutorialBase.Step step, System.Action<object> handler) {
		return start(step, null, handler);
	}
	public bool start(TutorialBase.Step step, object param, System.Action<object> handler) {
		// Refuses a null step, or any step while one is active. The parameter and handler are
		// stored on the step itself.
		if( step != null && _currentStep == null ) {
			_currentStep = step;
			_currentStep.parameter = param;
			_currentStep.handler = handler;
			return true;
		}
		return false;
	}
	
	public void term() {
		if( _currentStep != null ) {
			_currentStep.invokeTermHandler();
			_currentStep = null;
		}
		// This is set even when idle. main resets it before each wait loop, so it cannot end a
		// later step.
		_reqTerm = true;
	}
	
	
	/// <summary>
	/// Logs an error and returns null when nothing exists at the path.
	/// </summary>
	public static GameObject DisableUIWithout( string path, Action handler ) {
		GameObject go = GameObject.Find(path);
		if( go == null ) {
			string mes = (path + "というオブジェクトが無い").ToString();
			NetLogger.AppLog(mes, "Tutorial2D", 210);
			
			Debug.LogError(mes);
		} else {
			DisableUIWithout(go, handler);
			return go;
		}
		return null;
	}
	
	public static void DisableUIWithout( GameObject go, Action handler ) {
		if( go == null) return;
		// The enableOnly callback's argument is ignored.
		UICamera.enableOnly(go, _unused => handler());
	}
	
	public static void DisableUIAll() {
		UICamera.disableAll();
	}
	
	public static void EnableUIAll() {
		UICamera.enableAll();
	}
}
