/*
 * Builds and drives one row of a list window. A static table maps each CType to a prefab path and
 * a row height; Create instantiates that prefab, attaches this component and records both. Awake
 * then blanks the labels, deactivates every button and hides the percentage widgets, with optional
 * checks after. Callers fill the row through setters for title, body texts, percentage, marks and
 * icons, which skip unassigned widgets and out-of-range indexes. Each Button's activate wires its
 * UIMessageSender to pressedEvent, which plays a sound and runs the registered handlers, at once
 * or after a grow-and-fade copy of its animation sprite finishes.
 */
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class WindowChild : NMHBehaviour {

	[Serializable]
	public class Data {
		public string prefab;
		public float height;
	}

	[Serializable]
	public enum CType {
		ITEM,
		FRIEND,
		TEXT,
		GIFT,
		TRADE,
		SERIES,
		BLANK,
		HISTORY,
		EQUIP,
		BLANK2,
		TRADE_LB,
		UP,
		DOWN,
		REFRESH,
	}

	[Serializable]
	public class Button {
		public GameObject 本体;
		public NMHLabel テキスト;
		public UISprite アイコン;
		public UISprite アニメーションスプライト;
		/// <summary>
		/// Growth factor of the press copy's height; 1.5 makes it 50% taller. pressedEvent derives
		/// the width growth from it.
		/// </summary>
		public float アニメーションスケール = 1.5f;
		/// <summary>
		/// Seconds for both press tweens and for the delay before handlers run.
		/// </summary>
		public float アニメーション時間 = 0.15f;
		/// <summary>
		/// When false the press copy fades to transparent in its own colour; when true it tweens to
		/// the colour below instead.
		/// </summary>
		public bool アニメーションカラースイッチ = false;
		public Color アニメーションカラー = new Color(1,1,1,1);

		[Serializable]
		public class Handler {
			protected System.Action<object> handler;
			protected object param;

			public Handler(object param, System.Action<object> handler) {
				this.param = param;
				this.handler = handler;
			}

			public void invoke() {
				if (handler != null) handler(param);
			}
		}

		/// <summary>
		/// animating is true from the start of a press animation until its completion callback;
		/// activate and setHandler also reset it. scaled records that the collider was already
		/// enlarged, so repeated activate calls do not keep growing it.
		/// </summary>
		bool animating = false;
		bool scaled = false;

		/// <summary>
		/// Run in insertion order by invokeHandler; setHandler replaces the list, addHandler
		/// appends to it.
		/// </summary>
		List<Handler> handlers = new List<Handler>();

		public Color bodyColor {
			get { return animSprite.color; }
			set { animSprite.color = value; }
		}

		AudioClip soundClip;

		public string Name {
			get {
				return (obj != null) ? obj.name : null;
			}
		}

		/**
		 * ボタンを無視するようにする
		 */
		public void setNoAction() {
			// Unlike activate(false), leaves the body and label visible and only drops the message
			// sender's handlers, so presses stop reaching pressedEvent until activate(true) wires
			// it again.
			if (obj != null) {
				var cmp = obj.GetComponent<UIMessageSender>();
				if (cmp != null) cmp.ClearHandlers();
			}
		}

		/// <summary>
		/// Showing hooks the body's UIMessageSender to pressedEvent and hiding clears it, so a
		/// hidden button cannot fire. It also clears animating, so a press cut short by
		/// deactivation does not block the next one.
		/// </summary>
		public virtual void activate(bool b) {
			animating = false;
			if (text != null) text.gameObject.SetActiveRecursively(b);
			if (this.obj != null) {
				var cmp = obj.GetComponent<UIMessageSender>();
				var col = obj.GetComponent<BoxCollider>();
				this.obj.SetActiveRecursively(b);
				if (cmp != null) {
					if (b) cmp.SetHandler(delegate { pressedEvent(); });
					else cmp.ClearHandlers();
				}
				// Widens the collider 1.6 times and heightens it 1.3 times, once per Button:
				// 100x40 becomes 160x52. sx and sy are read first because the width is written
				// before the height.
				if (col != null && !scaled) {
					var sx = col.size.x;
					var sy = col.size.y;
					col.size = new Vector3((float)(sx * 1.6), col.size.y, col.size.z);
					col.size = new Vector3(col.size.x, (float)(sy * 1.3), col.size.z);
					scaled = true;
				}
			}
		}

		/// <summary>
		/// Iterates over a copy so a handler may add or clear handlers during the loop. An
		/// exception from any handler stops the remaining handlers for that press and is not passed
		/// on.
		/// </summary>
		void invokeHandler() {
			try {
				foreach (var h in handlers.ToArray()) {
					h.invoke();
				}
			} catch(Exception) {
			}
		}

		/// <summary>
		/// Plays the button's sound if one is set. Without an animation sprite the handlers run
		/// immediately; otherwise they wait for the animation built below.
		/// </summary>
		void pressedEvent() {
			if (animating) return;
			
			if (sound != null) SoundTable.play(sound);
			
			if (animSprite == null) invokeHandler();
			else {
				// The copy, drawn one depth above the original at the same parent and local
				// transform, is what grows and fades; the original sprite is left unchanged.
				var animSpriteClone = (UISprite)UISprite.Instantiate(animSprite);
				animSpriteClone.depth = animSprite.depth + 1;

				var origin = animSprite.gameObject;
				var clone = animSpriteClone.gameObject;
				clone.SetParent(origin.GetParent());
				clone.SetLocalPosition(origin.transform.localPosition);
				clone.SetLocalRotation(origin.transform.localRotation);
				clone.SetLocalScale(origin.transform.localScale);

				var scaleTween = clone.SetComponent<TweenScale>();
				scaleTween.setFrom(clone.transform.localScale);
				var sx = origin.transform.localScale.x;
				var sy = origin.transform.localScale.y;
				var s = clone.transform.localScale;
				// Width grows by the same absolute amount as height. With local scale 200x50 and
				// animScale 1.5, height goes from 50 to 75 and width becomes 200 × (1 + 0.5 ×
				// 50/200) = 225, both up by 25.
				s.x *= 1 + (animScale - 1) * sy / sx;
				s.y *= animScale;
				scaleTween.to = s;
				scaleTween.duration = animTime;
				var colorTween = clone.SetComponent<TweenColor>();
				colorTween.setFrom(animSpriteClone.color);
				if (animColorFlag) {
					colorTween.to = animColor;
				} else {
					colorTween.to = new Color(animSpriteClone.color.r, animSpriteClone.color.g, animSpriteClone.color.b, 0);
				}
				colorTween.duration = animTime;

				// Handlers run only when the pauser's callback fires after animTime, and that
				// callback is what clears animating; until then the guard at the top drops repeat
				// presses.
				var pauser = clone.SetComponent<WindowChildButtonPauser>();
				pauser.init(animTime, delegate {
					invokeHandler();
					animating = false;
				});
				
				// Removing the copy's sender and its children keeps the copy from receiving
				// presses itself and leaves only the sprite to animate.
				var uisender = clone.GetComponent<UIMessageSender>();
				if (uisender != null) UnityEngine.Object.Destroy(uisender);

				foreach (var child in clone.Children()) {
					UnityEngine.Object.Destroy(child);
				}
				
				animating = true;
			}
		}

		/// <summary>
		/// Each set overload replaces all handlers with at most one; the text overload also updates
		/// the label.
		/// </summary>
		public void set(System.Action<object> _handler) {
			setHandler(null, _handler);
		}

		public void set(object _parameter, System.Action<object> _handler) {
			setHandler(_parameter, _handler);
		}

		public void set(string _text, object _parameter, System.Action<object> _handler) {
			setHandler(_parameter, _handler);
			setText(_text);
		}

		public void setText(string t) {
			if (text != null) text.text = t;
		}

		/// <summary>
		/// False when no body is assigned; otherwise the body's active flag.
		/// </summary>
		public bool isActive() {
			var ret = obj != null;
			if (ret) {
				ret = obj.active;
			}
			return ret;
		}

		public void clearHandler() {
			handlers.Clear();
		}

		/// <summary>
		/// Activates the button, then replaces every handler. A null handler leaves the button
		/// active with no handlers, so presses still play sound and animation but call nothing.
		/// </summary>
		public void setHandler(object _parameter, System.Action<object> _handler) {
			animating = false;
			activate(true);
			handlers.Clear();
			if (_handler != null) {
				addHandler(_parameter, _handler);
			}
		}

		public void addHandler(System.Action<object> _handler) {
			if (_handler != null) {
				addHandler(null, _handler);
			}
		}

		/// <summary>
		/// Does nothing without a body, whereas setHandler still calls activate first.
		/// </summary>
		public void addHandler(object _parameter, System.Action<object> _handler) {
			if (obj == null) return;
			activate(true);
			if (_handler != null) {
				handlers.Add(new Handler(_parameter, _handler));
			}
		}

		/// <summary>
		/// Reports only the first missing piece, checked in this order: no body, no BoxCollider, no
		/// UIMessageSender. Each report goes to both NetLogger and the Unity error log.
		/// </summary>
		public void errorCheck(string n) {
			if (this.obj == null) {
				var m = new StringBuilder().Append(n).Append("のGameObjectが無い").ToString().ToString();
				NetLogger.AppLog(m, "WindowChild", 238);
				UnityEngine.Debug.LogError(m);
			} else if (this.obj.GetComponent<BoxCollider>() == null) {
				var m = new StringBuilder().Append(n).Append("にBoxColliderが無い").ToString().ToString();
				NetLogger.AppLog(m, "WindowChild", 240);
				UnityEngine.Debug.LogError(m);
			} else if (this.obj.GetComponent<UIMessageSender>() == null) {
				var m = new StringBuilder().Append(n).Append("にUIMessageSenderが無い").ToString().ToString();
				NetLogger.AppLog(m, "WindowChild", 242);
				UnityEngine.Debug.LogError(m);
			}
		}

		public UIInput getUIInput() {
			// Asks the body for a UIInput through SetComponent; null when no body is assigned.
			return (obj != null) ? obj.SetComponent<UIInput>() : null;
		}

		public void setAnimationBaseColor(Color c) {
			if (animSprite == null) return;
			animSprite.color = c;
		}
		/// <summary>
		/// The inspector fields keep their own names; these properties give code English names for
		/// the same values.
		/// </summary>
		public GameObject obj {
			get {
				return 本体;
			}
			set {
				本体 = value;
			}
		}

		// The button's body, as a component's gameObject.
		public GameObject gameObject {
			get {
				return 本体;
			}
		}
	
		public NMHLabel text {
			get {
				return テキスト;
			}
			set {
				テキスト = value;
			}
		}
	
		public UISprite icon {
			get {
				return アイコン;
			}
			set {
				アイコン = value;
			}
		}
	
		public UISprite animSprite {
			get {
				return アニメーションスプライト;
			}
			set {
				アニメーションスプライト = value;
			}
		}
	
		public float animScale {
			get {
				return アニメーションスケール;
			}
			set {
				アニメーションスケール = value;
			}
		}
	
		public float animTime {
			get {
				return アニメーション時間;
			}
			set {
				アニメーション時間 = value;
			}
		}
	
		public bool animColorFlag {
			get {
				return アニメーションカラースイッチ;
			}
			set {
				アニメーションカラースイッチ = value;
			}
		}
	
		public Color animColor {
			get {
				return アニメーションカラー;
			}
			set {
				アニメーションカラー = value;
			}
		}
	
		public AudioClip sound {
			get {
				return soundClip;
			}
			set {
				soundClip = value;
			}
		}
	
	}



	[Serializable]
	public class OtherIcon {
		public UISprite アイコン;
		public NMHLabel テキスト;

		public UISprite sprite {
			get {
				return アイコン;
			}
		}

		public NMHLabel text {
			get {
				return テキスト;
			}
		}
	}




	/// <summary>
	/// When set in the inspector, Awake runs errorCheck and debugSetting respectively.
	/// </summary>
	public bool エラーチェックする ;
	public bool でバッグテスト ;

	/// <summary>
	/// Indexed by (int)CType; static and NonSerialized, so the static constructor builds it once
	/// and it is not saved with each instance.
	/// </summary>
	[NonSerialized] protected static Data[] ChildDataTable;
	protected CType type;
	/// <summary>
	/// Zero until Create copies the table height; Height exposes it.
	/// </summary>
	protected float height = 0;

	#region アイテムアイコン
	public UISprite アイテムアイコン;
	public OtherIcon[] その他アイコン列;

	public Button アイテムアイコンボタン = new Button();
	#endregion

	#region ユーザーアイコン
	public UISprite ユーザーアイコン ;
	public Button ユーザーアイコンボタン = new Button() ;
	#endregion

	#region ボタン
	public Button[] ボタン = new Button[0];
	public Button     本体ボタン = new Button();
	public NMHLabel   タイトル ;
	public NMHLabel   サブタイトル ;
	public NMHLabel[] 本体テキスト = new NMHLabel[0];

	public UISlider パーセンテージスライダー ;
	public NMHLabel パーセンテージテキスト ;
	public UILabel パーセンテージテキスト2 ;
	public GameObject コンプリート表示 ;
	public GameObject NEW表示 ;
	public GameObject クリアー表示 ;
	
	public UISprite フレーム;
	public UISprite タイトルバック;
	#endregion

	/// <summary>
	/// Rows are 140 high except the text, up, down and refresh rows, which are 90.
	/// </summary>
	static WindowChild() {
		ChildDataTable = new Data[] {
				new Data{ prefab="UI/window_items/ListItemInfo", height=140 }, //ITEM,
				new Data{ prefab="UI/window_items/ListFriendInfo", height=140 }, //FRIEND,
				new Data{ prefab="UI/window_items/ListItemText", height=90 }, //TEXT,
				new Data{ prefab="UI/window_items/ListGiftInfo", height=140 }, //GIFT,
				new Data{ prefab="UI/window_items/ListTradeInfo2", height=140 }, //TRADE,
				new Data{ prefab="UI/window_items/ListCollectionSeriesInfo", height=140 }, //SERIES,
				new Data{ prefab="UI/window_items/ListTradeBlank", height=140 }, //BLANK,
				new Data{ prefab="UI/window_items/ListHistoryInfo", height=140 }, //HISTORY,
				new Data{ prefab="UI/window_items/ListEquipInfo", height=140 }, //EQUIP,
				new Data{ prefab="UI/window_items/ListTradeBlank2", height=140 }, //BLANK2,
				new Data{ prefab="UI/window_items/ListTradeLB", height=140 }, //TRADE_LB,
				new Data{ prefab="UI/window_items/ListItemUp", height=90 }, //UP,
				new Data{ prefab="UI/window_items/ListItemDown", height=90 }, //DOWN,
				new Data{ prefab="UI/window_items/ListItemRefresh", height=90 }, //REFRESH,
		};
	}

	public int ButtonNum {
		get {
			return buttons.Length;
		}
	}

	public int bodyTextNum {
		get {
			return bodyText.Length;
		}
	}

	/// <summary>
	/// Uses Unity's object truth test, so a missing or destroyed label yields an empty string.
	/// </summary>
	public string Title {
		get {
			return title ? title.text : string.Empty;
		}
		set {
			setTitle(value);
		}
	}

	public string Subtitle {
		set {
			setSubTitle(value);
		}
	}

	public string BodyText {
		get {
			// Needs at least one bodyText entry; index 0 is the one the single-string setters use.
			return bodyText[0] ? bodyText[0].text : string.Empty;
		}
		set {
			setBodyText(value);
		}
	}

	public string Label {
		set {
			setBodyText(value);
		}
	}

	public string PercentageText {
		set {
			setPercentageText(value);
		}
	}

	/// <summary>
	/// Rejects values outside the table, such as an arbitrary cast integer, with an assertion
	/// exception before indexing.
	/// </summary>
	public static WindowChild Create(CType type) {
		if (0 > (int)type || (int)type >= ChildDataTable.Length)
			throw new Boo.Lang.Runtime.AssertionFailedException("(0 <= type) and (type < ChildDataTable.Length)");
		return Create(ChildDataTable[(int)type], type);
	}

	/// <summary>
	/// Lets a caller supply its own prefab and height while still tagging the row with a type.
	/// </summary>
	public static WindowChild Create(Data data, CType type) {
		var obj = instantiateResource(data.prefab, "GUI");
		var child = obj.SetComponent<WindowChild>();
		child.type = type;
		child.height = data.height;
		return child;
	}
	
	// Awake is called when the script instance is being loaded.
	public void Awake() {
		// setPercentageText shows the percentage widgets as a side effect, so
		// activatePercentage(false) must come after it to leave them hidden. The empty body text
		// hides the first body label rather than blanking it.
		setTitle(string.Empty);
		setSubTitle(string.Empty);
		setBodyText(string.Empty);
		setPercentageText(string.Empty);
		var len = buttons.Length;
		for (int i = 0; i < len; ++i) {
			buttons[i].activate(false);
		}
		bodyButton.activate(false);

		activatePercentage(false);
		
		// エラーチェック
		if (doErrorCheck) {
			errorCheck();
		}

		if (debugTest) {
			debugSetting();
		}
	}

	public void debugSetting() {
		for (int idx = 0; idx < buttons.Length; ++idx) {
			var button = buttons[idx];
			// Gives each button a label made of a fixed prefix and its index, its index as
			// parameter and an empty handler, so every button is active and pressable.
			button.set("ぼ"+idx, idx, delegate{} );
		}
	}

	// ボタンやUI部品の歯抜けチェック
	public void errorCheck() {
		// ボタンが設定のオブジェクトが存在しない
		for (int idx = 0; idx < buttons.Length; ++idx) {
			var button = buttons[idx];
			// Each Button reports at most one problem, named with its index and this object's
			// name.
			button.errorCheck("ボタン" + idx + "(" + this.gameObject.name + ")");
		}
		bodyButton.errorCheck("本体ボタン" + "(" + this.gameObject.name + ")");
		iconButton.errorCheck("アイコンボタン" + "(" + this.gameObject.name + ")");
		userIconButton.errorCheck("ユーザーアイコンボタン" + "(" + this.gameObject.name + ")");
		bodyButton.errorCheck("本体ボタン" + "(" + this.gameObject.name + ")");

		// UISpriteがない
		if (iconButton.obj != null && IconSprite == null) {
			var m = "アイコンボタンがあるのにアイコンUISpriteが無い"+"(" + this.gameObject.name + ")".ToString();
			NetLogger.AppLog(m, "WindowChild", 394);
			UnityEngine.Debug.LogError(m);
		}

		if (userIconButton.obj != null && UserIcon == null) {
			var m = "ユーザーアイコンボタンがあるのにユーザーアイコンUISpriteが無い"+"(" + this.gameObject.name + ")".ToString();
			NetLogger.AppLog(m, "WindowChild", 396);
			UnityEngine.Debug.LogError(m);
		}

		// 本体テキストの歯抜けチェック
		for (int idx = 0; idx < bodyText.Length; ++idx) {
			// Empty slots are reported; removeText also leaves such slots.
			var o = bodyText[idx];
			if (o == null) {
				var m = "本体テキスト" + idx + "が歯抜け"+"(" + this.gameObject.name + ")".ToString();
				NetLogger.AppLog(m, "WindowChild", 399);
				UnityEngine.Debug.LogError(m);
			}
		}
		
	}

	/// <summary>
	/// Out-of-range ids return null instead of throwing, as in the two getters below.
	/// </summary>
	public Button getButtonInfo( int buttonId ) {
		return ( 0 <= buttonId && buttonId < buttons.Length ) ?
			buttons[buttonId] : null;
	}


	public UISprite getButtonIconSprite(int buttonId) {
		return ( 0 <= buttonId && buttonId < buttons.Length ) ?
			buttons[buttonId].icon : null;
	}

	public GameObject getButtonBody(int buttonId) {
		return ( 0 <= buttonId && buttonId < buttons.Length ) ?
			buttons[buttonId].obj : null;
	}

	public void setButton(int buttonId, string text) {
		setButton(buttonId, text, null, null);
	}
	public void setButton(int buttonId, string text, System.Action<object> h) {
		setButton(buttonId, text, null, h);
	}
	public void setButton(int buttonId, object param, System.Action<object> h) {
		setButton(buttonId, null, param, h);
	}
	public void setButton(int buttonId, System.Action<object> h) {
		setButton(buttonId, null, null, h);
	}
	/// <summary>
	/// Goes through setButton with a null handler, so it also clears every handler the button had.
	/// </summary>
	public void setButtonText(int buttonId, string text) {
		setButton(buttonId, text, null, null);
	}
	public void setButton(int buttonId, string text, object param, System.Action<object> h) {
		// Ids outside the array are ignored. A null text keeps the current label, but the handlers
		// are always replaced, by none when h is null.
		if (0 > buttonId || buttonId >= buttons.Length) return;
		var button = buttons[buttonId];
		if (button != null) {
			button.activate(true);
			if ((button.text != null) && (text != null)) button.text.text = text;
			button.setHandler(param, h);
		}
	}

	public void setButtonInputHandler(int buttonId, string text, object param, System.Action<string, object> h) {
		// This first activates the button, sets its text and clears its press handlers. If a
		// handler is given, it is then passed, with param, to the UIInput on the button's body as
		// a submit handler.
		setButton(buttonId, text);
		if (h == null) return;
		if (0 > buttonId || buttonId >= buttons.Length) return;
		var button = buttons[buttonId];
		if (button == null) return;
		var input = button.getUIInput();
		if (input != null) input.setSubmitHandler(param, h.Invoke);
		return;
	}

	public void disableButton(int buttonId) {
		if (0 > buttonId || buttonId >= buttons.Length) return;
		var button = buttons[buttonId];
		if (button != null) button.activate(false);
	}

	public void disableAllButtons() {
		// Hiding also clears each button's message handlers, so none of them can fire.
		foreach (Button button in buttons) {
			if (button != null) button.activate(false);
		}
	}

	public void setButtonSound(int buttonId, AudioClip snd) {
		if (0 > buttonId || buttonId >= buttons.Length) return;
		var button = buttons[buttonId];
		button.sound = snd;
	}

	public void setButtonColor(int buttonId, Color c) {
		if (0 > buttonId || buttonId >= buttons.Length) return;
		var button = buttons[buttonId];
		button.setAnimationBaseColor(c);
	}

	public void setButtonNoAction(int buttonId) {
		if (0 > buttonId || buttonId >= buttons.Length) return;
		var button = buttons[buttonId];
		button.setNoAction();
	}

	public void setBodyButton(System.Action<object> h) {
		if (bodyButton == null) return;
		bodyButton.activate(true);
		bodyButton.setHandler(null, h);
	}

	public void setBodyButton(object param, System.Action<object> h) {
		if (bodyButton == null) return;
		bodyButton.activate(true);
		bodyButton.setHandler(param, h);
	}

	public void setIconButton(object param, System.Action<object> h) {
		iconButton.activate(true);
		iconButton.setHandler(param, h);
	}

	public void setUserIconButton(object param, System.Action<object> h) {
		// setHandler already activates the button, so no separate activate call is needed here.
		userIconButton.setHandler(param, h);
	}

	public void setTitle(string s) {
		if (title == null) return;
		title.text = s;
	}

	public void setSubTitle(string s) {
		if (subTitle == null) return;
		subTitle.text = s;
	}

	public void setBodyText(int i, string s) {
		// Null or empty text hides that label instead of setting it; non-empty text shows it
		// again. Out-of-range indexes and removed entries are skipped.
		if (0 <= i && i < bodyText.Length) {
			if (bodyText[i] != null) {
				if (s == null || s.Length <= 0) {
					bodyText[i].gameObject.active = false;
				} else {
					bodyText[i].gameObject.active = true;
					bodyText[i].text = s;
				}
			}
		}
	}

	public void setBodyText(string s) {
		setBodyText(0, s);
	}

	public void setText(string s) {
		setBodyText( s );
	}

	public void setText(int i, string s) {
		setBodyText( i, s );
	}

	public void removeText(int i) {
		// Destroys the label's object and leaves an empty slot, which the text setters then skip;
		// the array length stays the same.
		if (bodyText[i] != null) {
			UnityEngine.Object.Destroy(bodyText[i].gameObject);
			bodyText[i] = null;
		}
	}

	public void activatePercentage(bool b) {
		// The two label types and the slider are switched together; unassigned ones are skipped.
		if (percentageText != null) {
			percentageText.gameObject.SetActiveRecursively(b);
		}
		if (percentageText2 != null) {
			percentageText2.gameObject.SetActiveRecursively(b);
		}
		if (percentageSlider != null) {
			percentageSlider.gameObject.SetActiveRecursively(b);
		}
	}

	public void setPercentageText(string s) {
		activatePercentage(true);
		if (percentageText != null) {
			percentageText.text = s;
		}
		if (percentageText2 != null) {
			percentageText2.text = s;
		}
	}

	public void setPercentageSliderValue(float val0to1) {
		// Also sets initialValue, and shows the percentage widgets even if no text is given.
		activatePercentage(true);
		if (percentageSlider != null) {
			percentageSlider.initialValue = val0to1;
			percentageSlider.sliderValue = val0to1;
		}
	}

	public void setPercentageSliderValue(float val, string text) {
		setPercentageSliderValue(val);
		setPercentageText(text);
	}

	public UISprite setOtherIcon(int idx, string sprname, string text)
	{
		// Returns the entry's sprite even when nothing changed, or null for a bad index or empty
		// slot. An empty sprite name or null text leaves that part as it is.
		if (idx < 0 || idx >= OtherIcons.Length) return null;
		var icon = OtherIcons[idx];
		if (icon == null) return null;
		if (!string.IsNullOrEmpty(sprname) && icon.sprite != null) {
			icon.sprite.SetSpriteImage(sprname);
		}
		if (icon.text != null && text != null) {
			icon.text.text = text;
		}
		return icon.sprite;
	}

	public UISprite getOtherIconSprite(int idx) {
		return (idx < 0 || idx >= OtherIcons.Length) ?
			null : OtherIcons[idx].sprite;
	}

	public void EnableCompletion()
	{
		// Each of these show and hide toggles does nothing when its object is not assigned.
		if (CompleteMark == null) return;
		CompleteMark.SetActiveRecursively(true);
	}

	public void DisableCompletion()
	{
		if (CompleteMark == null) return;
		CompleteMark.SetActiveRecursively(false);
	}
	public void EnableNewMark()
	{
		if (newMark == null) return;
		newMark.SetActiveRecursively(true);
	}

	public void DisableNewMark()
	{
		if (newMark == null) return;
		newMark.SetActiveRecursively(false);
	}
	public void EnableClear()
	{
		if (ClearMark == null) return;
		ClearMark.SetActiveRecursively(true);
	}

	public void DisableClear()
	{
		if (ClearMark == null) return;
		ClearMark.SetActiveRecursively(false);
	}

	public void setFrameColor(Color c){
		// Does nothing when no frame sprite is assigned; the title back setter below works the
		// same way.
		if (Frame == null) return;
		Frame.color = c;
	}

	public void setTitleBackColor(Color c){
		if (TitleBack == null) return;
		TitleBack.color = c;
	}


	public bool doErrorCheck
	{
		get {
			return エラーチェックする;
		}
	}
	
	public bool debugTest
	{
		get {
			return でバッグテスト;
		}
	}
	
	public CType Type
	{
		get {
			return type;
		}
	}
	
	public float Height
	{
		get {
			return height;
		}
	}
	
	/// <summary>
	/// errorCheck reports it missing when iconButton has a body.
	/// </summary>
	public UISprite IconSprite
	{
		get {
			return アイテムアイコン;
		}
		set {
			アイテムアイコン = value;
		}
	}
	
	public OtherIcon[] OtherIcons
	{
		get {
			return その他アイコン列;
		}
	}
	
	public Button iconButton
	{
		get {
			return アイテムアイコンボタン;
		}
		set {
			アイテムアイコンボタン = value;
		}
	}
	
	public UISprite UserIcon
	{
		get {
			return ユーザーアイコン;
		}
		set {
			ユーザーアイコン = value;
		}
	}
	
	public Button userIconButton
	{
		get {
			return ユーザーアイコンボタン;
		}
		set {
			ユーザーアイコンボタン = value;
		}
	}
	
	public Button[] buttons
	{
		get {
			return ボタン;
		}
		set {
			ボタン = value;
		}
	}
	
	public Button bodyButton
	{
		get {
			return 本体ボタン;
		}
		set {
			本体ボタン = value;
		}
	}
	
	public NMHLabel title
	{
		get {
			return タイトル;
		}
		set {
			タイトル = value;
		}
	}
	
	public NMHLabel subTitle
	{
		get {
			return サブタイトル;
		}
		set {
			サブタイトル = value;
		}
	}
	
	public NMHLabel[] bodyText
	{
		get {
			return 本体テキスト;
		}
		set {
			本体テキスト = value;
		}
	}
	
	public UISlider percentageSlider
	{
		get {
			return パーセンテージスライダー;
		}
		set {
			パーセンテージスライダー = value;
		}
	}
	
	public NMHLabel percentageText
	{
		get {
			return パーセンテージテキスト;
		}
		set {
			パーセンテージテキスト = value;
		}
	}
	
	public UILabel percentageText2
	{
		get {
			return パーセンテージテキスト2;
		}
		set {
			パーセンテージテキスト2 = value;
		}
	}
	
	public GameObject CompleteMark
	{
		get {
			return コンプリート表示 ;
		}
	}
	
	public GameObject newMark
	{
		get {
			return NEW表示;
		}
	}
	
	public GameObject ClearMark
	{
		get {
			return クリアー表示;
		}
	}

	public UISprite Frame
	{
		get {
			return フレーム;
		}
	}
	
	public UISprite TitleBack
	{
		get {
			return タイトルバック;
		}
	}
	
}
