/*
 * Holds the signed-in player's state in one component on a persistent GameObject and derives
 * time-based values from it. Server JSON is parsed into a PlayerDescription (a full snapshot) or
 * an UpdateDescription (a delta with optional caps and fevers), and one of the update methods then
 * copies it into the fields. Three AP pools (m, f, d) each store a value, a timestamp, a cap and a
 * per-point recovery span. getApNow and getLeftTimeToBeFull turn these into the current value and
 * the time until full, using getNow, which is device UTC shifted by the server offset. Until
 * setTimeDiffFromServer runs, that offset is zero. After login, Update pushes the derived values
 * to the common panel every frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;

[System.Serializable]
public class UserData : NMHBehaviour
{

	/// ユーザーデータを保存するオブジェクトを一意に指定するため名前
	[System.NonSerialized]
	private static string NAME = "__UserData__";

	// 配布AP状況表示用
	//
	// 1hour
	[System.NonSerialized]
	private static TimeSpan ONE_HOUR = new TimeSpan ( 1, 0, 0 );


	// 1day
	[System.NonSerialized]
	private static TimeSpan ONE_DAY = new TimeSpan ( 24, 0, 0 );

	// white
	[System.NonSerialized]
	private static Color WHITE = new Color ( 1, 1, 1 );

	// orange
	[System.NonSerialized]
	private static Color ORANGE = new Color ( 1, 0.75f, 0.5f );


	/// <summary>
	/// Sets placeholder values so a component has defined dates before any server data arrives. The
	/// year-2000 dates make isLoginBonus and needNotificationCheck return true until real times are
	/// stored.
	/// </summary>
	public UserData ( )
	{
		// jsonに経験値表示方式が無い時のための
		this.expDispType = true;
		this.bonus_time = DateTime.Parse ( "2000-01-01 00:00:00" );
		this.bonus_get_time = DateTime.Parse ( "2000-01-01 00:00:00" );
		this.notification = new Notification ( );
		this.notificationTime = DateTime.Parse ( "2000-01-01 00:00:00" );
		// Creates one slot per FeverEffectType value (four), indexed by the enum's integer value.
		// The elements stay null until Awake fills them.
		this.fevers = new Fever[ Enum.GetValues ( typeof ( FeverEffectType ) ).Length ];
	}

	/// <summary>
	/// Gives each slot an effect equal to its index and an expiry in the past. Until the server
	/// sends expiry times, getFeverTimeLeft returns zero and isFever returns false for every type.
	/// </summary>
	public void Awake ( )
	{
		for ( int i = 0; i < this.fevers.Length; i++ ) {
			this.fevers[ i ] = new Fever ( );
			this.fevers[ i ].effect = ( FeverEffectType ) ( i );
			this.fevers[ i ].etime = DateTime.Parse ( "2000-01-01 00:00:00" );
		}
	}

	public int mId;

	/// <summary>
	/// Guards setLoginTime so that only the first login time is kept.
	/// </summary>
	protected bool logined;
	public DateTime loginTime;
	/// <summary>
	/// Server UTC minus device UTC. getNow adds it to DateTime.UtcNow.
	/// </summary>
	public TimeSpan timeDiffFromServer;


	/// <summary>
	/// Stored AP as of mApTime. mApNow derives the live value by adding one point per
	/// mApRecoverTime elapsed, capped at mApMax.
	/// </summary>
	public int mAp;
	public DateTime mApTime;
	public int mApMax;
	public TimeSpan mApRecoverTime;

	public int  mApNow {
		get {
			return getApNow ( this.mAp, this.mApTime, this.mApRecoverTime, this.mApMax );
		}
	}


	public TimeSpan mApLeftTimeToBeFull {
		get {
			return getLeftTimeToBeFull ( this.mAp, this.mApTime, this.mApRecoverTime, this.mApMax );
		}
	}


	// ATK

	public int fAp;
	public DateTime fApTime;
	public int fApMax;
	public TimeSpan fApRecoverTime;

	public int  fApNow {
		get {
			return getApNow ( this.fAp, this.fApTime, this.fApRecoverTime, this.fApMax );
		}
	}


	public TimeSpan fApLeftTimeToBeFull {
		get {
			return getLeftTimeToBeFull ( this.fAp, this.fApTime, this.fApRecoverTime, this.fApMax );
		}
	}


	// DEF

	public int dAp;
	public DateTime dApTime;
	public int dApMax;
	public TimeSpan dApRecoverTime;

	public int  dApNow {
		get {
			return getApNow ( this.dAp, this.dApTime, this.dApRecoverTime, this.dApMax );
		}
	}


	public TimeSpan dApLeftTimeToBeFull {
		get {
			return getLeftTimeToBeFull ( this.dAp, this.dApTime, this.dApRecoverTime, this.dApMax );
		}
	}


	// EXP, LEVEL
	public int exp;

	// 経験値の表示項目
	// true:現レベル内の経験値
	// false:累計の経験値
	public bool expDispType;

	/// <summary>
	/// Reads the cumulative exp stored in MasterDB for level + 1. It is 0 when no entry exists, and
	/// Update treats that as unknown progress.
	/// </summary>
	public int  nextLevelExp {
		get {

			LevelExp d = MasterDB.getLevelExp ( ( uint ) ( this.level + 1 ) );
			return ( int ) ( ( d == null ) ? 0 : ( d.exp ) );
		}
	}

	public int  nowLevelExp {
		get {
			LevelExp d = MasterDB.getLevelExp ( ( uint ) ( this.level ) );
			return ( int ) ( ( d == null ) ? 0 : ( d.exp ) );
		}
	}

	// 表示文字列
	public string experienceDisplayString (  )
	{
		UserData userData;
		userData = this;
		int exbase, exnext;
		exbase = userData.nowLevelExp;
		exnext = userData.nextLevelExp;
		return ( this.exp - exbase ).ToString (  ) + "/" + ( exnext - exbase ).ToString (  );
	}



	public int level;

	// 通貨
	public int gold;


	// プレイヤー
	public int bp;
	public int bp_level;

	public int sp_point;
	public string playerName;
	public SysaTra.APIRespAvatart avatar;

	public bool topShown;

	// login
	public int lb_days;
	/// <summary>
	/// True until showTop has run once on this instance.
	/// </summary>
	public bool needToShowTop  {
		get {
			return ( !this.topShown );
		}
	}


	/// <summary>
	/// Sets the flag before opening the page, so needToShowTop is already false even if the web
	/// view call throws.
	/// </summary>
	public void showTop (  )
	{
		this.topShown = true;
		CommonPanelUI commonPanelUI;
		commonPanelUI = SystemProgram.GetCommonPanelUI ( );
		commonPanelUI.openWebView ( Url.TOP_URI );
	}


	/// <summary>
	/// isLoginBonus compares this with getNow and reports a bonus once a full day has passed.
	/// </summary>
	public DateTime bonus_time;
	public DateTime bonus_get_time;
	public Notification notification;

	/// <summary>
	/// needNotificationCheck compares this with NOTIFICATION_CHECK_SPAN, which is five minutes.
	/// </summary>
	public DateTime notificationTime;

	[System.NonSerialized]
	private static TimeSpan NOTIFICATION_CHECK_SPAN = new TimeSpan ( 0, 5, 0 );

	/// <summary>
	/// One entry per effect type. Incoming updates are matched to entries by effect, not by array
	/// position.
	/// </summary>
	public Fever[] fevers;
	public double feverApConsumeDownRate;

	// fever
	[System.Serializable]
	public enum FeverEffectType
	{
		/// <summary>
		/// The values 0 to 3 index the fevers array in Awake and match the numeric effect field
		/// that Fever.setWithJson casts.
		/// </summary>
		ITEM_RATE_UP,
		EXP_UP,
		GOLD_UP,
		AP_CONSUME_DOWN
	}


	//インスタンスが見つからなければ新しく作る
	[System.NonSerialized]
	private static UserData __instance;
	/// <summary>
	/// Finds the root object named NAME, creating it and keeping it across scene loads if it is
	/// absent, then gets or adds the component through ExtensionModule.SetComponent. The reference
	/// is cached and looked up again only once it compares equal to null, as it does after the
	/// object is destroyed.
	/// </summary>
	public static UserData Instance (  )
	{
		if ( __instance == null ) {
			// The leading slash limits the search to root-level objects.
			GameObject o = GameObject.Find ( "/" + NAME );
			if ( o == null ) {
				o = new GameObject ( NAME );
				DontDestroyOnLoad ( o );
			}
			__instance = ExtensionModule.SetComponent < UserData > ( o );
		}
		if ( __instance == null ) {
			throw new Boo.Lang.Runtime.AssertionFailedException ( "__instance != null" );
		}
		return __instance;
	}


	/// <summary>
	/// A full player snapshot, including stats that updateWithPlayerDescription does not copy.
	/// </summary>
	[System.Serializable]
	public class PlayerDescription
	{
		public int id;
		public string name;
		public int level;
		public int attack;
		public int defence;
		public int speed;
		public int luck;
		public int job;
		public SysaTra.APIRespAvatart avatar = new SysaTra.APIRespAvatart();
		public int exp;
		public int gold;

		public int m_ap;
		public DateTime m_ap_time;
		public int m_ap_max;
		public int f_ap;
		public DateTime f_ap_time;
		public int f_ap_max;
		public int d_ap;
		public DateTime d_ap_time;
		public int d_ap_max;

		public int bp;//BP実力
		public int bp_level;//BPレベル

		public int sp_point;

		public PlayerDescription ( )
		{
		}


		public PlayerDescription ( JsonData json )
		{
			this.setWithJson ( json );
		}


		public override string ToString (  )
		{
			return "{" + "id=" + this.id + "name=" + this.name + "level=" + this.level + "attack=" + this.attack + "defence=" + this.defence
			+ "speed=" + this.speed + "luck=" + this.luck + "job=" + this.job + "exp=" + this.exp + "gold=" + this.gold
			+ "m_ap" + this.m_ap + "m_ap_time" + this.m_ap_time + "m_ap_max" + this.m_ap_max
			+ "f_ap" + this.f_ap + "f_ap_time" + this.f_ap_time + "f_ap_max" + this.f_ap_max
			+ "d_ap" + this.d_ap + "d_ap_time" + this.d_ap_time + "d_ap_max" + this.d_ap_max
			+ "bp" + this.bp + "bp_level" + bp_level + "sp_point" + sp_point + "}";
		}


		/// <summary>
		/// Reads each field through JsonValueGetter, which decides how absent keys are handled for
		/// every field except avatar.
		/// </summary>
		public void setWithJson ( JsonData json )
		{
			JsonValueGetter get = new JsonValueGetter ( json );

			this.id = get.getInt ( "id" );
			this.name = get.getString ( "name" );
			this.level = get.getInt ( "level" );

			this.attack = get.getInt ( "attack" );
			this.defence = get.getInt ( "defence" );
			this.speed = get.getInt ( "speed" );
			this.luck = get.getInt ( "luck" );
			this.job = get.getInt ( "job" );
			// Without an avatar key the previous avatar value is kept: the default avatar on a fresh
			// description (a new player, whose table of tutorial steps reads its style).
			if ( ( ( IDictionary ) json ).Contains ( "avatar" ) ) {
				this.avatar = new SysaTra.APIRespAvatart ( json[ "avatar" ] );

			}

			this.exp = get.getInt ( "exp" );
			this.gold = get.getInt ( "gold" );

			this.m_ap = get.getInt ( "m_ap" );
			this.m_ap_time = get.getDateTime ( "m_ap_time" );
			this.m_ap_max = get.getInt ( "m_ap_max" );

			this.f_ap = get.getInt ( "f_ap" );
			this.f_ap_time = get.getDateTime ( "f_ap_time" );
			this.f_ap_max = get.getInt ( "f_ap_max" );

			this.d_ap = get.getInt ( "d_ap" );
			this.d_ap_time = get.getDateTime ( "d_ap_time" );
			this.d_ap_max = get.getInt ( "d_ap_max" );

			this.bp = get.getInt ( "bp" );
			this.bp_level = get.getInt ( "bp_level" );
			this.sp_point = get.getInt ( "sp_point" );
		}
	}


	/// <summary>
	/// Delta payload that holds new absolute values beside *_add amounts.
	/// updateWithUpdateDescription applies the absolute values but not the *_add amounts or the bp
	/// values.
	/// </summary>
	[System.Serializable]
	public class UpdateDescription
	{
		public int level;
		public int level_add;
		public int exp;
		public int exp_add;
		public int gold;
		public int gold_add;

		public int m_ap;
		public int m_ap_add;
		public DateTime m_ap_time;
		public int f_ap;
		public int f_ap_add;
		public DateTime f_ap_time;
		public int d_ap;
		public int d_ap_add;
		public DateTime d_ap_time;

		public int bp;
		public int bp_add;
		public int bp_level;
		public int bp_level_add;

		public int sp_point;
		public int sp_point_add;

		public int m_ap_max;
		public int f_ap_max;
		public int d_ap_max;

		/// <summary>
		/// Stays null unless the payload has a fevers key. In that case updateWithUpdateDescription
		/// leaves the stored fevers untouched.
		/// </summary>
		public Fever[] fevers;

		public UpdateDescription ( )
		{
			// -1 marks a cap as not sent. setWithJson overwrites it only when the key exists, and
			// updateWithUpdateDescription keeps the current cap on -1.
			this.m_ap_max = -1;
			this.f_ap_max = -1;
			this.d_ap_max = -1;
		}


		public UpdateDescription ( JsonData json )
		{
			// Set before setWithJson runs, so caps that are absent from the JSON stay at -1.
			this.m_ap_max = -1;
			this.f_ap_max = -1;
			this.d_ap_max = -1;
			this.setWithJson ( json );
		}


		public override string ToString (  )
		{
			return "{" + "level=" + this.level + "level_add=" + this.level_add + "exp=" + this.exp + "exp_add=" + this.exp_add + "gold=" + this.gold + "gold_add=" + this.gold_add + "m_ap" + this.m_ap + "m_ap_add" + this.m_ap_add + "m_ap_time" + this.m_ap_time + "f_ap" + this.f_ap + "f_ap_add" + this.f_ap_add + "f_ap_time" + this.f_ap_time + "d_ap" + this.d_ap + "d_ap_add" + this.d_ap_add + "d_ap_time" + this.d_ap_time + "bp" + this.bp + "bp_add" + this.bp_add + "bp_level" + this.bp_level + "bp_level_add" + this.bp_level_add + "sp_point" + this.sp_point + "sp_point_add" + this.sp_point_add + "}";
		}


		public void setWithJson ( JsonData json )
		{
			JsonValueGetter get = new JsonValueGetter ( json );
			this.level = get.getInt ( "level" );
			this.level_add = get.getInt ( "level_add" );
			this.exp = get.getInt ( "exp" );
			this.exp_add = get.getInt ( "exp_add" );
			this.gold = get.getInt ( "gold" );
			this.gold_add = get.getInt ( "gold_add" );
			this.m_ap = get.getInt ( "m_ap" );
			this.m_ap_add = get.getInt ( "m_ap_add" );
			this.m_ap_time = get.getDateTime ( "m_ap_time" );
			if ( ( ( IDictionary ) json ).Contains ( "m_ap_max" ) ) {
				this.m_ap_max = get.getInt ( "m_ap_max" );
			}
			this.f_ap = get.getInt ( "f_ap" );
			this.f_ap_add = get.getInt ( "f_ap_add" );
			this.f_ap_time = get.getDateTime ( "f_ap_time" );
			if ( ( ( IDictionary ) json ).Contains ( "f_ap_max" ) ) {
				this.f_ap_max = get.getInt ( "f_ap_max" );
			}
			this.d_ap = get.getInt ( "d_ap" );
			this.d_ap_add = get.getInt ( "d_ap_add" );
			this.d_ap_time = get.getDateTime ( "d_ap_time" );
			if ( ( ( IDictionary ) json ).Contains ( "d_ap_max" ) ) {
				this.d_ap_max = get.getInt ( "d_ap_max" );
			}
			this.bp = get.getInt ( "bp" );
			this.bp_add = get.getInt ( "bp_add" );
			this.bp_level = get.getInt ( "bp_level" );
			this.bp_level_add = get.getInt ( "bp_level_add" );
			this.sp_point = get.getInt ( "sp_point" );
			this.sp_point_add = get.getInt ( "sp_point_add" );
			// Replaces the list wholesale with one Fever per array element, in array order.
			if ( ( ( IDictionary ) json ).Contains ( "fevers" ) ) {
				JsonData fevers;
				fevers = json[ "fevers" ];
				this.fevers = new Fever[ fevers.Count ];
				for ( int i = 0; i < this.fevers.Length; i++ ) {
					this.fevers[ i ] = new Fever ( fevers[ i ] );
				}
			}
		}
	}


	[System.Serializable]
	public class Fever
	{
		public FeverEffectType effect;
		public DateTime etime;

		public Fever ( )
		{
		}


		public Fever ( JsonData json )
		{
			this.setWithJson ( json );
		}


		public void setWithJson ( JsonData json )
		{
			JsonValueGetter get = new JsonValueGetter ( json );
			// A number outside 0 to 3 still casts but matches no local slot, so
			// updateWithUpdateDescription ignores it.
			this.effect = ( FeverEffectType ) ( get.getInt ( "effect" ) );
			this.etime = get.getDateTime ( "etime" );
		}
	}

	/// <summary>
	/// Returns early until the panel exists and LoginContext reports a login. After that, it
	/// rewrites each pool's bar, count and time-to-full every frame, then gold, exp and level.
	/// </summary>
	public void Update (  )
	{
		CommonPanelUI commonPanelUI;
		commonPanelUI = SystemProgram.GetCommonPanelUI ( );
		if ( commonPanelUI == null ) {
			return;
		}

		//認証画面のとき遷移しない

		if ( !LoginContext.Instance (  ).wasLogin ) {
			return;
		}


		//残りAP状況表示

		UserData userData;
		userData = this;
		int ap;
		ap = userData.mApNow;
		float apRatio;
		apRatio = 0;
		// With a zero cap the float division would not give a usable ratio, so the bar shows 0.
		if ( this.mApMax != 0 ) {
			apRatio = ( float ) ( ap ) / ( float ) ( this.mApMax );
		}
		commonPanelUI.setActionBar ( apRatio );
		commonPanelUI.setLabelActNum ( "" + ap + "/" + this.mApMax );
		TimeSpan apLeftTime;
		apLeftTime = userData.mApLeftTimeToBeFull;
		// Compare returns 0 or less when ONE_HOUR is at most the time left. One hour or more shows
		// hh:mm in orange, and less shows mm:ss in white. For example, 1h05m20s shows "01:05" and
		// 4m09s shows "04:09".
		if ( 0 >= TimeSpan.Compare ( ONE_HOUR, apLeftTime ) ) {
			commonPanelUI.setLabelActTime ( string.Format ( "{0:D2}:{1:D2}", apLeftTime.Hours, apLeftTime.Minutes ) );
			commonPanelUI.setLabelActColor ( ORANGE );
		} else {
			commonPanelUI.setLabelActTime ( string.Format ( "{0:D2}:{1:D2}", apLeftTime.Minutes, apLeftTime.Seconds ) );
			commonPanelUI.setLabelActColor ( WHITE );
		}

		// ATK 
		int fAp;
		fAp = userData.fApNow;
		float fApRatio;
		fApRatio = 0;
		if ( this.fApMax != 0 ) {
			fApRatio = ( float ) ( fAp ) / ( float ) ( this.fApMax );
		}
		commonPanelUI.setAttackBar ( fApRatio );
		commonPanelUI.setLabelAtkNum ( "" + fAp + "/" + this.fApMax );

		TimeSpan fApLeftTime;
		fApLeftTime = userData.fApLeftTimeToBeFull;
		// Same one-hour threshold, formats and colors as the m pool.
		if ( 0 >= TimeSpan.Compare ( ONE_HOUR, fApLeftTime ) ) {
			commonPanelUI.setLabelAtkTime ( string.Format ( "{0:D2}:{1:D2}", fApLeftTime.Hours, fApLeftTime.Minutes ) );
			commonPanelUI.setLabelAtkColor ( ORANGE );
		} else {
			commonPanelUI.setLabelAtkTime ( string.Format ( "{0:D2}:{1:D2}", fApLeftTime.Minutes, fApLeftTime.Seconds ) );
			commonPanelUI.setLabelAtkColor ( WHITE );
		}


		//DEF

		int dAp;
		dAp = userData.dApNow;
		float dApRatio;
		dApRatio = 0;
		if ( this.dApMax != 0 ) {
			dApRatio = ( float ) ( dAp ) / ( float ) ( this.dApMax );
		}
		commonPanelUI.setDefenseBar ( dApRatio );
		commonPanelUI.setLabelDefNum ( "" + dAp + "/" + this.dApMax );

		TimeSpan dApLeftTime;
		dApLeftTime = userData.dApLeftTimeToBeFull;
		// Same one-hour threshold, formats and colors as the m pool.
		if ( 0 >= TimeSpan.Compare ( ONE_HOUR, dApLeftTime ) ) {
			commonPanelUI.setLabelDefTime ( string.Format ( "{0:D2}:{1:D2}", dApLeftTime.Hours, dApLeftTime.Minutes ) );
			commonPanelUI.setLabelDefColor ( ORANGE );
		} else {
			commonPanelUI.setLabelDefTime ( string.Format ( "{0:D2}:{1:D2}", dApLeftTime.Minutes, dApLeftTime.Seconds ) );
			commonPanelUI.setLabelDefColor ( WHITE );
		}

		// ユーザー情報表示

		commonPanelUI.setLabelMoney ( "" + this.gold );


		// Needs a positive level and a next-level entry. Otherwise the label shows "EX ?/?" and
		// the bar is empty.
		if ( 0 < this.level && 0 < userData.nextLevelExp ) {
			int ex2;
			int ex1;
			ex1 = userData.nowLevelExp;
			ex2 = userData.nextLevelExp;
			if ( this.expDispType ) {
				commonPanelUI.setLabelExperience ( new StringBuilder ( "EX " ).Append ( this.exp - ex1 ).Append ( "/" ).Append ( ex2 - ex1 ).ToString (  ) );
			} else {
				commonPanelUI.setLabelExperience ( new StringBuilder ( "EX " ).Append ( this.exp ).ToString (  ) );
			}
			// The bar always tracks progress within the level, whatever label mode expDispType
			// picks. For example, exp 150 between 100 and 250 gives 50/150, about 0.33.
			commonPanelUI.setExperienceBar ( ( ( float ) ( this.exp - ex1 ) / ( float ) ( ex2 - ex1 ) ) );
		} else {
			commonPanelUI.setLabelExperience ( "EX ?/?" );
			commonPanelUI.setExperienceBar ( 0 );
		}

		commonPanelUI.setLabelLevel ( "" + this.level );

	}

	/// <summary>
	/// Keeps only the first call's time, because logined is only ever set to true in this class.
	/// </summary>
	public void setLoginTime ( DateTime loginTime_ )
	{
		if ( !this.logined ) {
			this.loginTime = loginTime_;
			this.logined = true;
		}
	}


	/// <summary>
	/// For example, server 12:00:30 and device 12:00:00 give +30 seconds, which getNow adds to
	/// every later DateTime.UtcNow. Both arguments need to be UTC.
	/// </summary>
	public void setTimeDiffFromServer ( DateTime serverUtcNow, DateTime utcNow )
	{
		this.timeDiffFromServer = ( serverUtcNow - utcNow );
	}


	//ゲームサーバーで登録されている時刻を返すのが望ましい
	//サーバーの時刻が実行環境の時刻と同期しているとは限らず
	//ログインが完了する頃には差分登録して酔うので、
	//それを参考にすることが望ましい
	public DateTime getNow (  )
	{
		DateTime utcNow;
		utcNow = DateTime.UtcNow;
		utcNow = utcNow.Add ( this.timeDiffFromServer );
		return utcNow;
	}


	//現在AP 値を計算

	public int getApNow ( int ap, DateTime apTime, TimeSpan apRecoverTime, int apMax )
	{
		DateTime now;
		now = this.getNow ( );

		TimeSpan elapsedTime;
		elapsedTime = now - apTime;


		// Duration() is the absolute value, so a mismatch means the elapsed time is negative
		// (apTime lies ahead of now). The stored ap is then returned unchanged.
		if ( 0 != TimeSpan.Compare ( elapsedTime, elapsedTime.Duration ( ) ) ) {
			return ap;
		} else {
			int recoveredAp;

			recoveredAp = 0;
			// For example, ap 3, max 10, a 5-minute span and 17 minutes elapsed: three spans fit
			// (17 → 12 → 7 → 2), giving 6.
			while ( 0 <= TimeSpan.Compare ( elapsedTime, apRecoverTime ) ) {
				++recoveredAp;
				elapsedTime = elapsedTime - apRecoverTime;
				// Returns as soon as the cap is reached, so a long absence does not keep looping.
				if ( apMax <= ap + recoveredAp ) {
					return apMax;
				}
			}
			// Math.Min also caps a stored ap above apMax. For example, ap 12 with max 10 returns
			// 10.
			return Math.Min ( ap + recoveredAp, apMax );
		}
	}

	//AP全回復までの残り時間

	public TimeSpan getLeftTimeToBeFull ( int ap, DateTime apTime, TimeSpan apRecoverTime, int apMax )
	{
		DateTime now;
		now = this.getNow ( );

		// Negative when ap exceeds apMax, which ends in the zero result below.
		int restAp = ( apMax - ap );

		TimeSpan toBeFullTime;
		// Built from whole seconds, so the cast drops any fractional second.
		toBeFullTime = new TimeSpan ( 0, 0, ( int ) ( apRecoverTime.TotalSeconds * restAp ) );


		TimeSpan elapsedTime;
		elapsedTime = now - apTime;

		toBeFullTime = toBeFullTime - elapsedTime;

		// A negative total means full time has already passed, so the result clamps to zero.
		if ( 0 != TimeSpan.Compare ( toBeFullTime, toBeFullTime.Duration ( ) ) ) {
			return new TimeSpan ( 0, 0, 0 );
		} else {
			return toBeFullTime;
		}
	}


	/// <summary>
	/// TimeSpan normalizes the seconds, so 300 becomes 5 minutes. The f and d setters below work
	/// the same way.
	/// </summary>
	public void setMApRecoverTime ( int sec )
	{
		int hour = 0;
		int min = 0;
		this.mApRecoverTime = new TimeSpan ( hour, min, sec );
	}


	public void setFApRecoverTime ( int sec )
	{
		int hour = 0;
		int min = 0;
		this.fApRecoverTime = new TimeSpan ( hour, min, sec );
	}


	public void setDApRecoverTime ( int sec )
	{
		int hour = 0;
		int min = 0;
		this.dApRecoverTime = new TimeSpan ( hour, min, sec );
	}


	/// <summary>
	/// Copies the snapshot wholesale, including every AP cap. Attack, defence, speed, luck and job
	/// are not copied, and fevers are left as they are.
	/// </summary>
	public void updateWithPlayerDescription ( PlayerDescription desc )
	{
		mId = desc.id;

		mAp = desc.m_ap;
		mApTime = desc.m_ap_time;
		mApMax = desc.m_ap_max;

		fAp = desc.f_ap;
		fApTime = desc.f_ap_time;
		fApMax = desc.f_ap_max;

		dAp = desc.d_ap;
		dApTime = desc.d_ap_time;
		dApMax = desc.d_ap_max;

		exp = desc.exp;
		gold = desc.gold;
		bp = desc.bp;
		level = desc.level;
		playerName = desc.name;
		avatar = desc.avatar;
		sp_point = desc.sp_point;
		bp_level = desc.bp_level;
	}

	/// <summary>
	/// Builds a fresh PlayerDescription. A payload without an avatar key therefore replaces avatar
	/// with a new default object.
	/// </summary>
	public void updatePlayer ( JsonData json )
	{
		UserData userData;
		userData = this;
		userData.updateWithPlayerDescription ( new PlayerDescription ( json ) );
	}



	// プレイヤー情報更新

	//今まで通りの通常更新用
	public void updateWithUpdateDescription ( UpdateDescription desc )
	{
		this.level = desc.level;
		this.exp = desc.exp;
		this.gold = desc.gold;

		this.mAp = desc.m_ap;
		this.mApTime = desc.m_ap_time;
		if ( desc.m_ap_max != -1 ) {
			this.mApMax = desc.m_ap_max;
		}

		this.fAp = desc.f_ap;
		this.fApTime = desc.f_ap_time;
		if ( desc.f_ap_max != -1 ) {
			this.fApMax = desc.f_ap_max;
		}

		this.dAp = desc.d_ap;
		this.dApTime = desc.d_ap_time;
		if ( desc.d_ap_max != -1 ) {
			this.dApMax = desc.d_ap_max;
		}

		this.sp_point = desc.sp_point;
		if ( desc.fevers != null ) {
			int n1, n2;
			n1 = this.fevers.Length;
			n2 = desc.fevers.Length;

			// For each local slot, the first incoming fever with the same effect sets the expiry.
			// Slots without a match keep their old time, and incoming types without a local slot
			// are dropped.
			for ( int i1 = 0; i1 < n1; i1++ ) {
				for ( int i2 = 0; i2 < n2; i2++ ) {
					if ( this.fevers[ i1 ].effect == desc.fevers[ i2 ].effect ) {
						this.fevers[ i1 ].etime = desc.fevers[ i2 ].etime;
						break;
					}
				}
			}
		}
	}

	//プレイヤー情報更新
	public void updatePlayerUpdate ( JsonData json )
	{
		UserData userData;
		userData = this;
		userData.updateWithUpdateDescription ( new UpdateDescription ( json ) );
	}



	/// <summary>
	/// Uses the first slot of the given type and returns the time until its etime. If no slot has
	/// that type, it logs and returns zero.
	/// </summary>
	public TimeSpan getFeverTimeLeft ( FeverEffectType type )
	{
		UserData userData;
		userData = this;
		foreach ( var d in this.fevers ) {
			if ( d.effect == type ) {
				DateTime now;
				now = userData.getNow ( );
				TimeSpan eleapsedTime;
				eleapsedTime = d.etime - now;
				// A negative difference, where Duration differs, means the fever has expired, so
				// zero is returned.
				if ( 0 != TimeSpan.Compare ( eleapsedTime, eleapsedTime.Duration ( ) ) ) {
					return new TimeSpan ( 0, 0, 0 );
				} else {
					return eleapsedTime;
				}
			}
		}
		Debug.Log ( "type not found:" + type );
		return new TimeSpan ( 0, 0, 0 );
	}


	/// <summary>
	/// True only while the remaining time is strictly positive.
	/// </summary>
	public bool isFever ( FeverEffectType type )
	{
		UserData userData;
		userData = this;
		return ( 0 > TimeSpan.Compare ( new TimeSpan ( 0, 0, 0 ), userData.getFeverTimeLeft ( type ) ) );
	}


	public bool isLoginBonus (  )
	{
		UserData userData;
		userData = this;

		// True once at least one full day has passed on the server-adjusted clock. For example, a
		// bonus_time 23 hours ago gives false and logs both times.
		if ( 0 >= TimeSpan.Compare ( ONE_DAY, userData.getNow (  ) - this.bonus_time ) ) {
			return true;
		} else {
			Debug.Log ( "bonus_time=" + this.bonus_time + ",now=" + userData.getNow (  ) );
			return false;
		}
	}


	public void setFeverApConsumeDownRate ( double facdr )
	{
		this.feverApConsumeDownRate = facdr;
	}

	public bool needNotificationCheck (  )
	{
		UserData userData;
		userData = this;
		// Same test as isLoginBonus with a five-minute span. A false result also logs both times.
		if ( 0 >= TimeSpan.Compare ( NOTIFICATION_CHECK_SPAN, userData.getNow (  ) - this.notificationTime ) ) {
			return true;
		} else {
			Debug.Log ( "notificationTime=" + this.notificationTime + ",now=" + userData.getNow (  ) );
			return false;
		}
	}



	/// <summary>
	/// Same result as new UpdateDescription(json): caps start at -1 and stay there unless sent.
	/// </summary>
	public static UpdateDescription GetUpdateDescription ( JsonData json )
	{
		UpdateDescription desc;
		desc = new UpdateDescription ( );
		desc.setWithJson ( json );
		return desc;
	}



	/// <summary>
	/// Includes the derived current AP and time-to-full, each read through getNow, so two calls at
	/// different moments can print different values.
	/// </summary>
	public override string ToString (  )
	{
		UserData userData;
		userData = this;
		return "{"
		+ "m_ap=" + this.mAp + ",m_ap_time=" + this.mApTime + ",m_ap_max=" + this.mApMax + ",m_ap_now=" + userData.mApNow + ",m_ap_time_full=" + userData.mApLeftTimeToBeFull
		+ ",f_ap=" + this.fAp + ",f_ap_time=" + this.fApTime + ",f_ap_max=" + this.fApMax + ",f_ap_now=" + userData.fApNow + ",m_ap_time_full=" + userData.fApLeftTimeToBeFull
		+ ",d_ap=" + this.dAp + ",d_ap_time=" + this.dApTime + ",d_ap_max=" + this.dApMax + ",d_ap_now=" + userData.dApNow + ",m_ap_time_full=" + userData.dApLeftTimeToBeFull
		+ ",exp=" + this.exp + ",gold=" + this.gold + ",level=" + this.level + ",sp_point=" + this.sp_point + ",name=" + this.playerName + "}";
	}
}
