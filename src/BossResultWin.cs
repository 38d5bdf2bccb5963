/*
 * Shows the boss-victory popup and drives a two-sided life and UI panel for the boss scene.
 * BossResultWin runs a coroutine on Start that clears the current area's boss flag and fills a
 * popup from the static LastBossResultResp. It lists each prize name and, when present, the EXP
 * and LB$ gains, then routes the OK button to a scene change. BossUI registers the children of
 * root objects under slash-joined name paths, then shows, hides or labels them by path. It also
 * keeps current and maximum life for two sides and pushes clamped values to the "/LifePlayer" and
 * "/LifeEnemy" gauges.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using LitJson;

[System.Serializable]
public class BossResultWin : NMHBehaviour {

	/// <summary>
	/// Must be assigned before this component starts, because MainProg reads its prizes and Json
	/// without a null check.
	/// </summary>
	[System.NonSerialized] public static SysaTra.APIRespBossResult LastBossResultResp = null;

	protected PopupBoard popupBoard;

	protected string nextScene;
	
	protected CurrentMissionData curMission = null;

	public BossResultWin() {
		// Default target only; MainProg replaces it with "world_area_select" before the OK button
		// exists.
		nextScene = "my_room";
	}
	
	public void Start() {
		StartCoroutine( MainProg() );
	}

	public IEnumerator MainProg() {
		curMission = CurrentMissionData.Instance();
		// The boss flag on the current world's area is cleared as soon as the result is shown,
		// before the player presses OK.
		curMission.getAreaData( curMission.getWorldNo(), curMission.getAreaNo() ).is_boss = false;
 		nextScene = "world_area_select";
		popupBoard = (PopupBoard)( instantiateResource("UI/PopupBoardMain").GetComponent<PopupBoard>() );
		var popup = popupBoard;
		popup.Title = "ボスに勝ちました";
		popup.AddText( "やれやれだゼ・・・" );
		popup.AddText( " " );

		int j = 0;
		var prizes = BossResultWin.LastBossResultResp.prizes;
		int l = prizes.Length;
		// A prize may carry an equipment entry, an item entry, both or neither; each non-null one
		// adds its own line.
		for( ; j < l ; ++j ) {
			var equip = prizes[j].equipMaster;
			var item = prizes[j].itemMaster;
			if( equip != null ) popup.AddText( "報酬:" + equip.name );
			if( item  != null ) popup.AddText( "報酬:" + item.name );
		}

		var json = BossResultWin.LastBossResultResp.Json;
		// The EXP and LB$ lines are added only when playerUpdate is present; the OK button always is.
		if( ((IDictionary)json).Contains( "playerUpdate" ) == true ) {
			var  playerUpdate = json["playerUpdate"];
			int  expAdd       = (int)playerUpdate["exp_add"];
			int  exp          = (int)playerUpdate["exp"];
			int  goldAdd      = (int)playerUpdate["gold_add"];
			int  gold         = (int)playerUpdate["gold"];
			// Earlier totals are derived by subtraction: exp 1200 with exp_add 200 gives the line
			// "EXP:+200(1000→1200)". Gains of zero or less add no line.
			int  prevExp      = exp - expAdd;
			int  prevGold     = gold - goldAdd;
			if( expAdd  > 0 ) popup.AddText( "EXP:+" + expAdd + "(" + prevExp + "→" + exp + ")" );
			if( goldAdd > 0 ) popup.AddText( "LB$:+" + goldAdd + "(" + prevGold + "→" + gold + ")" );
        }

		popup.SetButton( 0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(OnPressed) );

		yield return null;
	}

	public void OnPressed() {
		popupBoard.destroyMe();
		SystemProgram.ChangeAlmighty( nextScene );
	}
}

[System.Serializable]
public class BossUI {

	/// <summary>
	/// Keys are the name prefix from init plus "/childName" per level, so prefix "Boss" with child
	/// "Gauge" under child "Top" gives "Boss/Top/Gauge".
	/// </summary>
	protected Dictionary<string, GameObject> uiObjects;
	protected System.Collections.Generic.List<GameObject>    roots;
	
	protected float LIFE_MAX;

	public BossUI() {
		uiObjects = new Dictionary<string, GameObject>();
		roots     = new System.Collections.Generic.List<GameObject>();

		LIFE_MAX  = 100.0f;
		_life     = new float[] {LIFE_MAX, LIFE_MAX};
		_lifeMax  = new float[] {LIFE_MAX, LIFE_MAX};
	}

	private float[] _life;
	public float[] Life {
		get {return _life;}
	}
	private float[] _lifeMax;
	public float[] LifeMax {
		get {return _lifeMax;}
	}
	
	/// <summary>
	/// Walks the hierarchy depth first and registers every descendant. Two same-named siblings
	/// produce the same path, and the second one throws, which aborts the registration.
	/// </summary>
	public void entryAllChildren(GameObject obj, string path)  {
	
		if ( obj == null ) return;

		var t = obj.transform;
		int i = 0;
		int j = t.GetChildCount();

		if ( j < 0 ) throw new System.ArgumentOutOfRangeException( "max" );

		while ( i < j ) {
			Transform c = (Transform)( t.GetChild(i) );
			i = i + 1;
			GameObject o = c.gameObject;

			var next_path = path + "/" + o.name;

			if ( uiObjects.ContainsKey(next_path) ) throw new System.Exception( "the key '" + next_path + "' already been used" );

			uiObjects.Add( next_path, o );

			entryAllChildren(o, next_path);
		}
	}
	
	/// <summary>
	/// Each element of root_paths is read as a pair: first the scene path passed to
	/// GameObject.Find, then the key prefix. Every root is disabled only after all of them are
	/// registered.
	/// </summary>
	public void init(object root_paths) {
		string path;
		string name;
		GameObject o;

		foreach(object command_OND in Boo.Lang.Runtime.RuntimeServices.GetEnumerable(root_paths)) {
			IEnumerator enumerator_OND = Boo.Lang.Runtime.RuntimeServices.GetEnumerable(command_OND).GetEnumerator();
			path = (string)RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.MoveNext(enumerator_OND), typeof(string));
			name = (string)RuntimeServices.Coerce(Boo.Lang.Runtime.RuntimeServices.MoveNext(enumerator_OND), typeof(string));
			
			o = GameObject.Find( path );

			entryAllChildren(o, name);
			
			roots.Add(o);
		}
		
		foreach(var i in roots) NMHBehaviour.disableGameObject(i);
	}

	/// <summary>
	/// Sets each parent active or inactive, moving up the chain. The climb stops once it reaches an
	/// object in roots, so a root itself is changed but nothing above it is.
	/// </summary>
	public void activateAncestors(GameObject o, bool b) {
		if ( o == null ) return;
		if( roots.Contains(o) ) return;

		var parent = o.transform.parent;
		if ( parent != null ) {
			var parentGo = parent.gameObject;

			parentGo.active = b;

			activateAncestors(parentGo, b);
		}
	}

	public void enable( string path ){
		if( uiObjects.ContainsKey( path ) == true ) {
			var o      = uiObjects[ path ];
			// Keeps the previous active state, so NGUI components are reset only on an object that
			// was already showing.
			bool others = o.active;
			NMHBehaviour.enableGameObject(o);
			if( others == true ) NMHBehaviour.resetNGUIComponents(o);
			activateAncestors( o, true );
		}else {
			var err = ("unknown UI: '" + path + "'").ToString();
			NetLogger.AppLog(err, "BossUI", 119);
			UnityEngine.Debug.LogError(err);
		}
	}

	public void disable( string path ){
		if( uiObjects.ContainsKey( path ) == true ) {
			var o = uiObjects[ path ];
			NMHBehaviour.disableGameObject(o);
		}else {
			var err = ("unknown UI: '" + path + "'").ToString();
			NetLogger.AppLog(err, "BossUI", 127);
			UnityEngine.Debug.LogError(err);
		}
	}

	public void activate( string path, bool b ){
		if ( b == true ) enable(path); else disable(path);
	} 

	/// <summary>
	/// Unlike enable, this never resets NGUI components. It logs the error and returns null for an
	/// unregistered path, and every caller treats that null as "do nothing".
	/// </summary>
	public GameObject getActivatedObject( string path ) {
		if( uiObjects.ContainsKey( path ) == false ) {
			var err = ("no UI object named: " + path).ToString();
			NetLogger.AppLog(err, "BossUI", 138);
			UnityEngine.Debug.LogError(err);
			return null;
		}

		var o = uiObjects[ path ];
		NMHBehaviour.enableGameObject(o);

		activateAncestors( o, true );

		return o;
	}
	
	public void SetLife( string path, float val, float limit ) {
		var o = getActivatedObject( path );
		if( o == null ) return;
		var nmhpvpg = o.GetComponent<NMHPVPLifeGauge>();
		if ( nmhpvpg == null ) return;
		var _nmhpvpg = nmhpvpg;

		// The gauge receives both values truncated to int, so 45.9 shows as 45.
		Boo.Lang.Hash hh = new Boo.Lang.Hash();
		hh.Add("val", (int)val);
		hh.Add("max", (int)limit);
		_nmhpvpg.setLife(hh);	
	}
	
	public void SetSliderValue( string path, float val, float limit ) {
		// Converts to a 0..1 ratio, so 30 of 120 becomes 0.25. A limit of 0 gives a non-finite
		// ratio.
		SetSliderValue( path, val/limit );
	}
	
	public void SetSliderValue( string path, float val ) {
		var o = getActivatedObject( path );
		if( o == null ) return;
		var slider = o.GetComponent<UISlider>();
		if( slider == null ) return;
		slider.sliderValue = val;
	}

	/// <summary>
	/// UILabel is tried before NMHLabel; the result tells SetText whether to keep searching.
	/// </summary>
	public bool SetTextSub( GameObject obj, string t ) {
		if ( obj == null ) return false;

		var uil = obj.GetComponent<UILabel>();
		if( uil != null ) {
			uil.setText( t );
			return true;
		}
		
		var nmhl = obj.GetComponent<NMHLabel>();
		if( nmhl != null ) {
			nmhl.setText( t );
			return true;
		}

		return false;
	}

	public void SetText( string path, string val ) {
		var o = getActivatedObject( path );
		if( o == null ) return;
		// Fallback order: the object itself, then a "FontLabel" descendant, then a "Label"
		// descendant. Text that no label accepts is silently dropped.
		if( SetTextSub( o, val ) ) return;

		var s = NMHBehaviour.findGameObjectInDescendants(o, "FontLabel");
		if( SetTextSub( s, val ) ) return;

		s = NMHBehaviour.findGameObjectInDescendants(o, "Label");
		if( SetTextSub( s, val ) ){}
	}

	public void updateLife() {
		var includeBarrier = new[]{"/LifePlayer", "/LifeEnemy"};
		int i1;
		float life;
		// Index 0 of _life and _lifeMax feeds "/LifePlayer" and index 1 feeds "/LifeEnemy".
		for ( i1 = 0 ; i1 < includeBarrier.Length ; ++i1 ){
			float[] runtimeArray1 = _life;
			life = runtimeArray1[ RuntimeServices.NormalizeArrayIndex( runtimeArray1 , i1) ];
			// The negated test also catches NaN and turns it into 0.
			if (!( life >= 0 )) {
				life = 0;
			}
		
			var life_ = life;

			float[] runtimeArray2 = _lifeMax;
			if( life_ > runtimeArray2[ RuntimeServices.NormalizeArrayIndex( runtimeArray2, i1 ) ] ) {
				float[] runtimeArray3 = _lifeMax;
				life = runtimeArray3[ RuntimeServices.NormalizeArrayIndex( runtimeArray3, i1 ) ];
			}

			// Life strictly between 0 and 1 is raised to 1, so a barely alive side does not
			// truncate to 0 in SetLife; 0.3 shows as 1.
			if(!( 0 >= life) && !(life >= 1 )){
				life = 1;
			}

			SetLife( includeBarrier[ RuntimeServices.NormalizeArrayIndex( includeBarrier, i1 ) ], life, _lifeMax[ RuntimeServices.NormalizeArrayIndex( _lifeMax, i1 ) ] );
		}
	}

	/// <summary>
	/// Resets both current and maximum life for the side, so that side's gauge starts full.
	/// </summary>
	public void initLife( int side, float value ) {
		float[] runtimeArray1 = _life;
		runtimeArray1[ RuntimeServices.NormalizeArrayIndex( runtimeArray1, side ) ] = value;
		float[] runtimeArray2 = _lifeMax;
		runtimeArray2[ RuntimeServices.NormalizeArrayIndex( runtimeArray2, side ) ] = value;
		updateLife();
	}
	
	public float decLife ( int side, float value ) {
		float[] runtimeArray1 = _life;
		// Boo's NormalizeArrayIndex lets a negative side count from the end, so -1 addresses index
		// 1.
		int num1 = RuntimeServices.NormalizeArrayIndex( runtimeArray1, side );
		float[] runtimeArray2 = _life;
		runtimeArray1[ num1 ] = runtimeArray2[ RuntimeServices.NormalizeArrayIndex( runtimeArray2, side ) ] - value;

		float[] runtimeArray3 = _life;
		if(!( runtimeArray3[ RuntimeServices.NormalizeArrayIndex( runtimeArray3, side ) ] >= 0 )) {
			float[] runtimeArray4 = _life;
			runtimeArray4[ RuntimeServices.NormalizeArrayIndex( runtimeArray4, side ) ] = 0;
		}

		float[] runtimeArray5 = _life;
		float[] runtimeArray6 = _lifeMax;
		if( runtimeArray5[ RuntimeServices.NormalizeArrayIndex( runtimeArray5, side ) ] > runtimeArray6[ RuntimeServices.NormalizeArrayIndex( runtimeArray6, side ) ] ) {

			float[] runtimeArray7 = _life;
			int num7 = RuntimeServices.NormalizeArrayIndex( runtimeArray7, side );
			float[] runtimeArray8 = _lifeMax;
			runtimeArray7[ num7 ] = runtimeArray8[ RuntimeServices.NormalizeArrayIndex( runtimeArray8, side ) ];
		}
		updateLife();
		float[] runtimeArray9 = _life;
		return runtimeArray9[ RuntimeServices.NormalizeArrayIndex( runtimeArray9, side ) ];
	}
}
