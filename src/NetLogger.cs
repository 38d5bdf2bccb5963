/*
 * Keeps two in-memory logs, a network log and an application log, in a persistent singleton
 * component and shows them in an on-screen IMGUI viewer. The static NetLog and AppLog get or
 * create the instance and append trimmed LogData entries to bounded queues. The viewer stays
 * hidden until a press in the top-left 128x128 corner is held for more than TOUCH_TIME seconds.
 * After that, OnGUI draws displayLog on each call until CLOSE sets the mode back to NONE.
 */
using System;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;


[Serializable]
public class NetLogger : MonoBehaviour {
	[Serializable]
	public class LogData{
		public string text;
		public DateTime datetime;
		public string src;
		public int line;
		
		public LogData(){
			this.text=string.Empty;this.datetime=DateTime.Now;
		}
		
		/// <summary>
		/// With a src the line reads "time src:line:text", otherwise "time:text".
		/// </summary>
		public string toText() {
			var str = !(string.IsNullOrEmpty (this.src)) ? (this.datetime).ToString () + " " + this.src + ":" + this.line + ":" + this.text : (this.datetime).ToString () + ":" + this.text;
			return str;
		}
	}

	[Serializable]
	public enum Mode {
		NONE=0,
		DISP_NET=1,
		DISP_APP=2,
		DISP_EQUIP=3,
	};

	/// <summary>
	/// NetLog cuts text to this many characters; app entries use a fixed limit of 128.
	/// </summary>
	[NonSerialized] private static int LOG_STRING_LENGTH_MAX = 256;
	[NonSerialized] private static int TOUCH_TIME=4;
	/// <summary>
	/// Entries are dropped only while a queue holds more than this count, before the enqueue, so a
	/// queue can hold up to LOGCAPA+1 entries (101).
	/// </summary>
	[NonSerialized] private static int LOGCAPA = 100;
	[NonSerialized] public static string OBJ_NAME = "__NetLogger__";

	[NonSerialized] private static NetLogger __instance;

	private Queue<LogData> logQueue;
	private Queue<LogData> logAppQueue;
	/// <summary>
	/// Index of the first entry shown; -1 asks the next draw to jump to the tail of the log.
	/// </summary>
	private int cursor;
	private Mode display;
	private int displayColumn;
	private bool touching;
	private float touchTime;
	
	public NetLogger() {
		this.logQueue = new Queue<LogData>();
		this.logAppQueue = new Queue<LogData>();
		this.display = Mode.NONE;
	}
	public void Awake (){
	}

	/// <summary>
	/// Draws the queue that matches the mode: DISP_APP uses the app log and any other mode uses the
	/// net log. A cursor of -1 jumps to the last blen entries, so with 100 entries the cursor
	/// becomes 100-11=89. The cursor is then clamped to 0..Length-1, and each line drops its first
	/// displayColumn characters.
	/// </summary>
	private void displayLog() {
		int bw=48;
		int blen=11;
		Queue<LogData> li;
		if( this.display == Mode.DISP_APP ){
			li = logAppQueue;
		}else{
			li = logQueue;
		}
		LogData[] ls = (LogData[])Boo.Lang.Builtins.array (typeof(LogData), li);
		if (this.cursor < 0) {
			this.cursor = ls.Length - blen;
			this.displayColumn = 0;
		}
		if (this.cursor >= ls.Length)this.cursor = ls.Length - 1;
		if (this.cursor < 0)this.cursor = 0;
		int eofp = this.cursor + blen;
		string disp_str = "*** " + this.display + " " + this.cursor + "/" + ls.Length + " ***\n";
		LogData[] range = (LogData[])RuntimeServices.GetRange2 (ls, this.cursor, eofp);
		for (int i = 0, _to = range.Length; i < _to; i++) {
			string s = range [i].toText ();
			int len = s.Length;
			if (this.displayColumn < len) {
				s = s.Substring (this.displayColumn, len - this.displayColumn);
			} else {
				s = string.Empty;
			}
			disp_str += s + "\n";
		}
		// The end marker appears once the window reaches the last or second-to-last entry.
		if (eofp >= ls.Length - 1)
			disp_str += "*** end of log " + this.display + " ***\n";

		int margin_x = 10;
		int base_y = 180;
		int base_width=200;
		int base_h = bw;

		int base_w;
		if(Application.isEditor){
			base_w = 380;
		}else{
			base_w = 580;
		}

		Rect r = new Rect (margin_x, base_y, base_w*0.5f, base_h);
		// Switching tabs sets the cursor to -1 so the new log opens at its tail.
		if( GUI.Button(r, "NET") ){
			this.display=Mode.DISP_NET;
			this.cursor=-1;
		}
		r = new Rect (margin_x+base_w*0.5f, base_y, base_w*0.5f, base_h);
		if( GUI.Button(r, "APP") ){
			this.display=Mode.DISP_APP;
			this.cursor=-1;
		}
		base_y += base_h;

		r = new Rect(margin_x, base_y, base_w, base_h);
		if(GUI.Button(r, "UP" )){
			if( this.cursor>0)--this.cursor;
		}
		base_y += base_h;
		float w = base_w*0.1f;
		r = new Rect(margin_x, base_y, base_w, base_width);
		GUI.TextArea(r, disp_str);
		base_y += base_width;	
		r = new Rect(margin_x, base_y, base_w, base_h);
		// DOWN has no bound here; the next draw clamps the cursor to the last index.
		if(GUI.Button(r, "DOWN"))
			++this.cursor;
		
		UserData ud = UserData.Instance ();
		if (ud != null)
			GUI.Label (new Rect (margin_x, base_y, base_w / 4, 32), RuntimeServices.op_Addition ("ID:", ud.mId));		
		
		
		base_y += base_h;
		r = new Rect(margin_x, base_y, base_w, base_h);
		if(GUI.Button(r,"CLOSE")){
			this.display=Mode.NONE;
			this.touching=false;
			this.touchTime=0;
		}
		base_y += base_h;
	}

	public void OnGUI() {
		if (this.display != Mode.NONE) {
			if (this.display == Mode.DISP_APP) {
				this.displayLog();
			} else if (this.display == Mode.DISP_NET) {
				this.displayLog();
			} else if (this.display == Mode.DISP_EQUIP) {
			}
		} else {
			Event e = Event.current;
			EventType etype = e.type;
			Vector2 pos = e.mousePosition;
			bool f = false;
			if (pos.x < 128)
				f = pos.y < 128;
			bool slit = f;
			// While a hold is tracked, touchTime grows by Time.deltaTime on each OnGUI call.
			// Releasing the press, or an event outside the corner before the limit, cancels the
			// hold.
			if (this.touching) {
				this.touchTime += Time.deltaTime;
				if (this.touchTime > NetLogger.TOUCH_TIME) {
					this.display = Mode.DISP_NET;
					this.cursor = -1;
				}else if(etype==EventType.MouseUp||(!slit)){
					this.touching=false;
				}
			}else if(etype==EventType.MouseDown){
				this.touching=true;
				this.touchTime=0;
			}
		}
	}

	// log text
	public static void NetLog(string text) {
		NetLogger logger = NetLogger.Instance();
		if(logger == null)return;
		logger.netLog (text);
	}
	
	public static void AppLog(string text, string src, int line = 0) { // 0: no line given
		NetLogger logger = NetLogger.Instance();
		if(logger == null)return;
		LogData ld = new LogData();
		ld.text = text;
		ld.src = src;
		ld.line = line;
		logger.appLog(ld);
	}
	
	/// <summary>
	/// Finds the object named OBJ_NAME or creates a persistent one, then caches its NetLogger
	/// component.
	/// </summary>
	public static NetLogger Instance(){
		if(__instance==null){
			GameObject o = GameObject.Find(NetLogger.OBJ_NAME);
			if(o==null){
				o = new GameObject();
				o.name = NetLogger.OBJ_NAME;
				DontDestroyOnLoad(o);
			}
			__instance = o.SetComponent<NetLogger>();
		}
		return __instance;
	}

	private void netLog(string text) {
		while ((logQueue.Count) > NetLogger.LOGCAPA) {
			logQueue.Dequeue();
		}
		if (text.Length > LOG_STRING_LENGTH_MAX) {
			text = text.Substring(0, LOG_STRING_LENGTH_MAX);
		}
		LogData l = new LogData();
		l.text = text;		
		logQueue.Enqueue(l);
	}

	private void appLog(LogData ld) {
		if (ld == null)return;
		while ((logAppQueue.Count) > NetLogger.LOGCAPA) {
			logAppQueue.Dequeue();
		}
		// App text longer than 128 characters is cut to 128.
		if(ld.text.Length>128){
			ld.text = ld.text.Substring(0,128);
		}
		logAppQueue.Enqueue(ld);
	}

}
