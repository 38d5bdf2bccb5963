/*
 * Draws a column of IMGUI debug buttons, and each one toggles a TouchScreenKeyboard setting. Start
 * builds five buttons, and every callback reads its own button's title to decide which way to flip
 * the setting, then swaps the title. OnGUI passes each frame's GUI events to every ButtonInfo,
 * which calls its ICallable when clicked. getInstance lazily creates one persistent object that
 * holds the shared instance.
 */
using UnityEngine;
using Boo.Lang;

/// <summary>
/// テストボタン表示
/// </summary>
[System.Serializable]
public class DebugButtonMain : MonoBehaviour
{
	/// <summary>
	/// This List comes from the Boo.Lang import; list order is also draw order.
	/// </summary>
	protected List<ButtonInfo> buttons = new List<ButtonInfo>();
	[System.NonSerialized]
	private static DebugButtonMain __instance;

	// Use this for initialization
	public void Start()
	{
		// Buttons are 250 by 50 at x = 10, and y goes up by 50 each time (0, 50, 100, 150, 200),
		// so they stack with no gaps.
		var button1 = new ButtonInfo(new Rect(10, 0, 250, 50), "hideInput off");
		button1.setCallback(new ActionCallable(()=>{
				// The title is the only record of state, so the first click sets hideInput true
				// whatever its earlier value was.
				if(button1.title == "hideInput off"){
					TouchScreenKeyboard.hideInput=true;
					button1.setTitle("hideInput on");
				}else{
					TouchScreenKeyboard.hideInput=false;
					button1.setTitle("hideInput off");
				}
		}));
		Add(button1);
		var button2 = new ButtonInfo(new Rect(10, 50, 250, 50), "autorotateToPortrait off");
		button2.setCallback(new ActionCallable(()=>{
				if(button2.title == "autorotateToPortrait off"){
					TouchScreenKeyboard.autorotateToPortrait=true;
					button2.setTitle("autorotateToPortrait on");
				}else{
					TouchScreenKeyboard.autorotateToPortrait=false;
					button2.setTitle("autorotateToPortrait off");
				}
		}));
		Add(button2);
		var button3 = new ButtonInfo(new Rect(10, 100, 250, 50), "autorotateToPortraitUpsideDown off");
		button3.setCallback(new ActionCallable(()=>{
				if(button3.title == "autorotateToPortraitUpsideDown off"){
					TouchScreenKeyboard.autorotateToPortraitUpsideDown=true;
					button3.setTitle("autorotateToPortraitUpsideDown on");
				}else{
					TouchScreenKeyboard.autorotateToPortraitUpsideDown=false;
					button3.setTitle("autorotateToPortraitUpsideDown off");
				}
		}));
		Add(button3);
		var button4 = new ButtonInfo(new Rect(10, 150, 250, 50), "autorotateToLandscapeLeft off");
		button4.setCallback(new ActionCallable(()=>{
				if(button4.title == "autorotateToLandscapeLeft off"){
					TouchScreenKeyboard.autorotateToLandscapeLeft=true;
					button4.setTitle("autorotateToLandscapeLeft on");
				}else{
					TouchScreenKeyboard.autorotateToLandscapeLeft=false;
					button4.setTitle("autorotateToLandscapeLeft off");
				}
		}));
		Add(button4);
		var button5 = new ButtonInfo(new Rect(10, 200, 250, 50), "autorotateToLandscapeRight off");
		button5.setCallback(new ActionCallable(()=>{
				if(button5.title == "autorotateToLandscapeRight off"){
					TouchScreenKeyboard.autorotateToLandscapeRight=true;
					button5.setTitle("autorotateToLandscapeRight on");
				}else{
					TouchScreenKeyboard.autorotateToLandscapeRight=false;
					button5.setTitle("autorotateToLandscapeRight off");
				}
		}));
		Add(button5);
	}
	
	public void Add(ButtonInfo button){
		buttons.Add(button);
	}
	/// <summary>
	/// Returns the new button so the caller can change its title or callback later.
	/// </summary>
	public ButtonInfo Add(Rect rect_, string title_, ICallable func_){
		var button = new ButtonInfo(rect_, title_, func_);
		buttons.Add(button);
		return button;
	}
	/// <summary>
	/// ButtonInfo
	/// </summary>
	[System.Serializable]
	public class ButtonInfo{
		protected Rect rect;
		public string title;
		protected ICallable func;
		public ButtonInfo(Rect rect_, string title_){
			rect=rect_; title=title_;
		}
		public ButtonInfo(Rect rect_, string title_, ICallable func_){
			rect=rect_; title=title_; func=func_;
		}
		public void OnGUI(){
			// GUI.Button returns true for the event in which the click happens; the callback then
			// gets an empty argument array.
			if(GUI.Button(rect, title)){
				if(func!=null)
					func.Call(new object[0]);
			}
		}
		public void setTitle(string title_){title=title_;}
		public void setCallback(ICallable func_){func=func_;}
	}

	/// <summary>
	/// Lets a parameterless System.Action act as an ICallable; the arguments are ignored and Call
	/// returns null.
	/// </summary>
	private class ActionCallable : ICallable{
		private System.Action action;
		public ActionCallable(System.Action action_){action=action_;}
		public object Call(object[] args){
			action();
			return null;
		}
	}

	public void OnGUI()
	{
		foreach(ButtonInfo button in buttons){
			button.OnGUI();
		}
	}

	public static DebugButtonMain getInstance(){
		// Only the first call creates the object; DontDestroyOnLoad keeps it across scene loads,
		// and later calls return the stored instance.
		if(__instance==null){
			GameObject gameObject = new GameObject("__DebugButtonMain__");
			GameObject.DontDestroyOnLoad(gameObject);
			__instance = ExtensionModule.SetComponent<DebugButtonMain>(gameObject);
		}
		return __instance;
	}
}
