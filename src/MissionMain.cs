/*
 * Runs the mission screen. Start resolves the current mission from CurrentMissionData and the
 * master DB, binds scene objects, and starts the MainProg coroutine, plus the tutorial coroutine
 * in tutorial mode. MainProg first reads server state (a preview missionDo and the item list),
 * waits two seconds, hooks up the mission buttons, and then loops over eventQueue, handling one
 * _Event at a time and pausing for waits or dialogs. A button press queues DO_MISSION: missionDo
 * plays an animation chosen from the previous result, then gets a new MissionDoResult from the
 * server, the stub or the tutorial JSON, and onMissionSuccess turns it into a chain of follow-up
 * events that ends in ACTIVATE_BUTTON or MISSION_COMPLETE. Update slides and expires fever banners
 * every frame, and MISSION_COMPLETE_END leaves the loop and changes scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Boo.Lang.Runtime;
using Boo.Lang.PatternMatching;

[Serializable]
public partial class MissionMain : MonoBehaviour
{
    // parameters
    public GameObject missionBarFG;
    /// <summary>
    /// Start overwrites buttonOn and buttonOff with the objects found under Under/mission_button,
    /// so any values set in the inspector are replaced.
    /// </summary>
    public GameObject buttonOn;
    public GameObject buttonOff;
    /// <summary>
    /// Four icon slots: indices 0–2 show the mission master's three item drops (onItem1Get to
    /// onItem3Get), and index 3 shows the job-specific treasure (onTreasureGet).
    /// </summary>
    public UISprite[] icons = new UISprite[4];

    // master datas
    public double missionTotalCost=10;
    /// <summary>
    /// Only missionDoStub reads these two values. Each press adds missionAddPointPerClick,
    /// truncated to int, to actionCount. Start replaces missionTotalCost with the master's
    /// action_total.
    /// </summary>
    public double missionAddPointPerClick=1;

    // states
    protected string nextScene = "mission_select";
    /// <summary>
    /// Master ID resolved in Start. It is non-zero once Start returns and is sent with every
    /// missionDo request.
    /// </summary>
    protected int missionID;
    protected UserData userData;
    protected CurrentMissionData curMission;
    /// <summary>
    /// The per-mission record whose progress (0–100) drives the bar and the label; onMissionSuccess
    /// writes the new progress into it.
    /// </summary>
    protected CurrentMissionData.MissionData missionData;

    protected MissionMaster missionMaster;
    /// <summary>
    /// Full-progress x scale of missionBarFG, captured once in MainProg; updateMissionBar scales
    /// from this value, so it must be read before the bar is first resized.
    /// </summary>
    protected double missionProgressBarWidth;

    // onMissionDo内でresultを行動した結果と仮定して進行を作ると
    // 進行してる間に通信結果が返ってくるかもしれないので、
    // 結果から作用する別途情報を作ってそちらを使って背景を変更することを検討。
    protected MissionDoResult missionResult = new MissionDoResult();

    // object referrences
    protected GameObject popupBoard;
    protected GameObject missionButton;
    protected GameObject bigButton;
    protected GameObject missionCtrlPanel;
    
    /// <summary>
    /// Sign objects created by addSign; the ACTIVATE_BUTTON handler destroys whichever of them
    /// still exist before re-enabling the button.
    /// </summary>
    protected GameObject signLevelup;
    protected GameObject signComplete;
    protected GameObject signClear;
    protected GameObject signGet;
    protected GameObject signGet2;
    /// <summary>
    /// After a SLOT event, MainProg waits until this object is destroyed, because Unity's == null
    /// turns true after Destroy.
    /// </summary>
    protected GameObject slotPlay;
    protected GameObject signFever;
    
    /// <summary>
    /// Series-complete board; its close handler destroys it, which releases the COLLECTION_COMPLETE
    /// wait in MainProg.
    /// </summary>
    protected GameObject compBoard;
    protected LogText logText;
    protected NMHLabel missionBarLabel;
    /// <summary>
    /// Starts as whether the mission was already complete. onMissionComplete sets it after showing
    /// the boss message, so only a boss unlocked during this scene is treated specially by
    /// updateLogText and onMissionComplete.
    /// </summary>
    protected bool isBossUnlocked;
    
    // sign
    protected int signNum;
    /// <summary>
    /// addSign uses signNum parity to alternate between two sign variants and places each new sign
    /// 2 units lower in z than the previous one; resetSign restarts both at the start of every
    /// action.
    /// </summary>
    protected float currentDepth;
    
    // fever
    protected GameObject feverRoot;
    /// <summary>
    /// Fever banners in slot order: entry i sits at y = getFeverInfoY(i), and isNewFever keeps at
    /// most one entry per effect type.
    /// </summary>
    protected List<FeverInfo> feverInfos = new List<FeverInfo>();
    
    // recovery
    protected int recoverItemNum;
    
    // record time
    protected DateTime startTime;
    
    /// <summary>
    /// Set by the API error callbacks right before MISSION_ERROR is queued, and read later by
    /// onMissionError.
    /// </summary>
    protected OsaError error;
    
    // tutorial
    protected bool tutorialButtonActivated = false;
    /// <summary>
    /// Next index into tutorialMissionDoResult for tutorial presses; once past the end, missionDo
    /// falls back to element 0.
    /// </summary>
    protected int tutorialMissionDoCounter = 0;
    protected MissionDoResult[] tutorialMissionDoResult;

    /// <summary>
    /// Handshake between the tutorial coroutine and selectDoMission: in tutorial mode a press is
    /// ignored unless the state is ACCEPT, and an accepted press sets PRESSED, which the coroutine
    /// waits for.
    /// </summary>
    public TutoButtonState tutorialButtonState = TutoButtonState.ACCEPT;

    [NonSerialized]
    protected static int _cnt;

    /// <summary>
    /// Only builds the lazy text sequence here; Start creates the enumerator that getRandomText
    /// advances.
    /// </summary>
    public MissionMain()
    {
        textGenerator = getRandomTextGenerator();
    }
    
    public enum TutoButtonState
    {
      ACCEPT,
      FORBIDDEN,
      PRESSED
    }
    
    /// <summary>
    /// Result of one mission action. The read-only properties forward to playerUpdate and
    /// missionEvent, and nextMissionEvent is what missionDo uses to choose the animation for the
    /// following press.
    /// </summary>
    [Serializable]
    public class MissionDoResult
    {
        // コンストラクタ指定
        public MissionDoResult()
        {
	  // Non-null defaults let missionDo and the property getters read a result before any response
	  // has arrived.
	  missionEvent = new MissionEvent();
	  nextMissionEvent = new MissionEvent();
	  playerUpdate = new UserData.UpdateDescription();
        }

        public MissionDoResult(JsonData json)
        {
	  missionEvent = new MissionEvent();
	  nextMissionEvent = new MissionEvent();
	  playerUpdate = new UserData.UpdateDescription();
	  
	  new_progress = (int)json["progress"];
	  mission_complete = (bool)json["is_clear"];
	  missionEvent = new MissionEvent(json["missionEvent"]);
	  nextMissionEvent = new MissionEvent(json["nextMissionEvent"]);
	  playerUpdate = new UserData.UpdateDescription(json["playerUpdate"]);
        }
        
        public int exp_add
        {
	  get { return playerUpdate.exp_add; }
        }
        
        public int gold_add
        {
	  get { return playerUpdate.gold_add; }
        }
        
        public bool level_up
        {
	  // True only for a positive level increase: level_add 1 counts, while 0 or a negative value
	  // does not.
	  get { return 0 < playerUpdate.level_add; }
        }

        public int get_collection_id
        {
	  get { return missionEvent.get_collection_id; }
        }
        
        public int comp_series
        {
	  get { return missionEvent.comp_series; }
        }

        public bool is_boss_unlocked
        {
	  get { return missionEvent.boss; }
        }

        public int get_item_id
        {
	  get { return missionEvent.get_item_id; }
        }

        public bool slot
        {
	  // Any non-zero slot code means a slot spin; onSlot maps codes 1–6 to target pictures.
	  get { return missionEvent.slot != 0; }
        }

        public int new_progress;
        public bool mission_complete;
        public MissionEvent missionEvent;
        public MissionEvent nextMissionEvent;
        public UserData.UpdateDescription playerUpdate;
    }
    
    /// <summary>
    /// Messages consumed by MainProg's switch; a value with no case there reaches the default
    /// branch, which throws.
    /// </summary>
    private enum _Event
    {
        NO_MSG,
        DO_MISSION,
        MISSION_SUCCESS,
        ITEM_GET,
        COLLECTION_GET,
        COLLECTION_COMPLETE,
        SLOT,
        FEVER,
        LEVEL_UP,
        MISSION_COMPLETE,
        MISSION_COMPLETE_END,
        MISSION_ERROR,
        WAIT_PLAY_DONE,
        ACTIVATE_BUTTON,
        OUT_OF_MAP,
        
    }

    // The events waiting for main() to handle them, oldest first (addEvent / popEvent).
    private List<_Event> eventQueue;
        
    /// <summary>
    /// Item id that onHeal sends to the itemUse API.
    /// </summary>
    private static int HEAL_ITEM_ID = 1; 
    
    /// <summary>
    /// Seconds MainProg pauses after showing an item, collection, fever, level-up or clear sign; a
    /// value of 0 or less skips the pause.
    /// </summary>
    private static float YELLOW_TAPE_WAIT = 1.0f;

	/// <summary>
	/// Wraps GameObject.Find so that a missing scene object stops Start immediately with its path,
	/// instead of causing a null reference later.
	/// </summary>
	public GameObject findGameObject(string path)
	{
		GameObject obj = GameObject.Find(path);
		if (obj == null) throw new Exception("no object named '"+path+"'");
		
		return obj;
	}

	/// <summary>
	/// Trace hook called throughout with event names; its body is empty, so these calls have no
	/// effect.
	/// </summary>
	public void debugReport(System.Object msg)
	{
	}

    // Use this for initialization
    public virtual void Start()
    {
        // startTime anchors the two-second delay in MainProg before the buttons receive handlers.
        startTime = System.DateTime.Now;
        // Must run before any getRandomText call; the constructor has already set textGenerator.
        iteGenerator = textGenerator.GetEnumerator();
        // In stub mode the master DB is loaded and login runs locally before the singletons below
        // are read.
        if (WWWManager.Instance().useStub)
        {
            MasterDB.load();
            LoginContext.DoLogin();
        }

        userData = UserData.Instance();
        curMission = CurrentMissionData.Instance();

        int worldNo = curMission.getWorldNo();
        int areaNo = curMission.getAreaNo();
        int roundNo = curMission.getRoundNo();
        int missionNo = curMission.getMissionNo();
        debugReport("Mission:"+worldNo+"-"+areaNo+"-"+roundNo+"-"+missionNo);

        missionData = curMission.getMissionData();
        // The boss counts as already unlocked if the mission was completed earlier;
        // onMissionComplete compares the server result against this value.
        isBossUnlocked = missionData.isComplete();

        // A result of 0 means no master mission matches the four numbers. Stub mode substitutes 1;
        // otherwise Start throws.
        missionID = MasterDBUtil.FindMissionMasterID( worldNo, areaNo, roundNo, missionNo );
        if (WWWManager.Instance().useStub)
        {
            if (missionID == 0) missionID = 1; // 一致するのがなかったら、未定義なのでデバッグ用に1をあてておく。暫定措置。
        }
        if (missionID == 0) throw new Exception("Mission not found:"+ worldNo +"-"+ areaNo +"-"+ roundNo +"-"+ missionNo);
        missionMaster = MasterDB.getMissionMaster( (uint)missionID );
        
        // The master's total replaces the inspector default.
        missionTotalCost = missionMaster.action_total;
        eventQueue = new List<_Event>();
        error = null;

        if ( !WWWManager.Exist() )
        {
            WWWManager.Instance(); // ここで生成すると、bodyCacheがちゃんとつくられんので生成しておく。
        }

        // get object referrences
        missionButton = findGameObject("Under/mission_button/On/Eff_CircleW");
        buttonOn = findGameObject("Under/mission_button/On");
        buttonOff = findGameObject("Under/mission_button/Off");
        // The scene starts with the on-state button visible; buttonOff stays hidden until
        // disactivateButton runs.
        buttonOff.SetActiveRecursively( false );
        missionCtrlPanel = findGameObject("mission_ctrl_panel");
        if (!(missionCtrlPanel != null)) throw new AssertionFailedException("missionCtrlPanel != null");

        GameObject logTextObj = findGameObject("log_window/LogText");
        if (logTextObj == null) throw new Exception("null");
        logText = logTextObj.GetComponent<LogText>();
        // ScenePlayer writes into the same log window as the mission events.
        ScenePlayer.Player.setLogText(logText);
        
        GameObject missionBarLabelObj = findGameObject("progress_bar/FontLabel");
        if (!(missionBarLabelObj != null)) throw new AssertionFailedException("mission_bar_label != null");
        missionBarLabel = missionBarLabelObj.GetComponent<NMHLabel>();
        if (!(missionBarLabel != null)) throw new AssertionFailedException("missionBarLabel != null");

        bigButton = findGameObject("Under/BigButton");

        // アイテムの獲得状況に応じてアイコンの色を。
        if (missionData.item1_get) onItem1Get();
        if (missionData.item2_get) onItem2Get();
        if (missionData.item3_get) onItem3Get();
        // onTreasureGet throws when avatar.job is outside 0–2 or when that job's treasure id is 0,
        // which would abort Start.
        if (missionData.treasure_get) onTreasureGet();
        
        // フィーバー表示
        feverRoot = findGameObject("fever_root");

        // Adds one banner per fever effect that still has time left, skipping duplicates via
        // isNewFever; a remaining span of exactly zero counts as expired.
        foreach (UserData.Fever aFever in userData.fevers)
        {
            if (!isNewFever(aFever.effect))
                continue;

            TimeSpan leftSpan = userData.getFeverTimeLeft(aFever.effect);
            if (TimeSpan.Compare(new TimeSpan(0, 0, 0), leftSpan) < 0)
                addFeverInfo(aFever.effect);
        }
        
        // MainProg runs for the life of the scene. The tutorial coroutine runs alongside it and
        // interacts only through tutorialButtonState, tutorialButtonActivated and the button.
        StartCoroutine( MainProg() );

        if(TutorialBase.IsInTutorial())
          StartCoroutine(tutorial());
    }

    /// <summary>
    /// The scene's only consumer of eventQueue. After the initial server reads and a short delay,
    /// it handles events strictly one at a time, so any handler that yields (a timed wait, an
    /// animation or a dialog) holds back every later event.
    /// </summary>
    public IEnumerator MainProg()
    {
        if ( !TutorialBase.IsInTutorial() )
        {
            // プレイヤー情報取得
            bool getAp_recv_end = false;
            bool getAp_recv_ng  = false;
            SyretixMissionDoApiArgs apiArg = new SyretixMissionDoApiArgs();
            apiArg.mission_master_id = missionID;
            // This preview request (is_real false) only primes missionResult. The press path in
            // missionDo builds its arguments without assigning is_real.
            apiArg.is_real = false;
            SyretixApi.missionDo( 
                apiArg,
                // 成功
                delegate(SyretixApiResponse respbody)
                {
                    var packedResp = new SysaTra.APIRespMissionDo(respbody.result);
                    var respinfo = respbody.status; // レスポンス情報：成功とか失敗とか
                    var respinfo_ = (SyretixApiResponse.Status)respinfo;

                    // Status 0 means success. The player parts of the response are applied to
                    // UserData first, each in its own try block, so an exception in one part is
                    // dropped and the others still apply.
                    if( respinfo == 0 )
                    {   // レスポンスokの受取
                        // ユーザ情報の受取と取得
                        var userdata = UserData.Instance();
                        try {
                            var jprofile = respbody.result["playerUpdate"];
                            if( jprofile != null )
                            {
                                userdata.updatePlayerUpdate( jprofile );
                            }
                        }catch( Exception e ){}
                        try {
                            var api = "missionDo";
                            // api is the constant "missionDo", so this condition always holds and
                            // the player object is read whenever it is present.
                            if( api != "profileGet" &&
                                api != "battleStart" &&
                                api != "battleEnter" )
                            {
                                var jplayer = respbody.result["player"];
                                if( jplayer != null )
                                {
                                    userdata.updatePlayer( jplayer );
                                }
                            }
                        } catch( Exception e ){}
                        try {
                            var juserupdate = respbody.result["userUpdate"];
                            if( juserupdate != null )
                            {
                                userdata.updatePlayerUpdate( juserupdate );
                            }
                        }catch( Exception e ){}

                        try {
                            MissionDoResult obj = new MissionDoResult( packedResp.Json );
                            missionResult = obj;
                            // Copies missionEvent into nextMissionEvent so that the first press's
                            // animation in missionDo follows what this preview reported.
                            missionResult.nextMissionEvent = missionResult.missionEvent;
                        } catch( Exception e ) {
                            var s = ("reqnmhspapi ok_block: " + e).ToString();
                            NetLogger.AppLog( s, "MissionMain", 211 );
                            Debug.LogError(s);
                        }
                    }
                    else
                    {
                        getAp_recv_ng = true;
                        // ERR_NO_AP at this point only reaches debugReport, whose body is empty,
                        // so the scene carries on; missionDo later checks AP locally before each
                        // press.
                        if( respinfo_ == SyretixApiResponse.Status.ERR_NO_AP ) debugReport("ERR_NO_AP at first");
                        else PopupBoard.CommunicationError( respinfo_, "my_room" );
                    }
                    getAp_recv_end = true;
                },
                // 失敗
                delegate(OsaError errcode)
                {
                    PopupBoard.CommunicationError( errcode, "my_room" );
                    getAp_recv_end = true;
                    getAp_recv_ng = true;
                }
             );
            while( getAp_recv_end == false ) yield return null; // finish waiting
            
            // recovery item count 取得
            int tryCount = 3; // retry counter
            // Makes up to three item-list reads. A count below 0 or above 100000000 triggers a
            // retry, and anything else ends the loop, including a failed call that left the count
            // unchanged at its earlier valid value. If all three reads are out of range, the last
            // value is kept.
            while( 0 < tryCount )
            {
                bool getItemList_recv_end = false;
                bool getItemList_recv_ng  = false;
                // 通信要求本体
                {
                    var itemListArg = new SyretixItemListGetApiArgs();
                    SyretixApi.itemListGet(
                        itemListArg,
                        // 成功
                        delegate(SyretixApiResponse respbody)
                        {
                            var packedResp = new SysaTra.APIRespItemListGet(respbody.result);
                            var respinfo = respbody.status; // レスポンス情報：成功とか失敗とか
                            var respinfo_ = (SyretixApiResponse.Status)respinfo;

                            if( respinfo == 0 )
                            {   // レスポンスokの受取
                                // ユーザ情報の受取と取得
                                var userdata = UserData.Instance();
                                try {
                                    var jprofile = respbody.result["playerUpdate"];
                                    if( jprofile != null )
                                    {
                                        userdata.updatePlayerUpdate( jprofile );
                                    }
                                }catch( Exception e ){}
                                try {
                                    var api = "itemListGet";
                                    if( api != "profileGet" &&
                                        api != "battleStart" &&
                                        api != "battleEnter" )
                                    {
                                        var jplayer = respbody.result["player"];
                                        if( jplayer != null )
                                        {
                                            userdata.updatePlayer( jplayer );
                                        }
                                    }
                                } catch( Exception e ){}
                                try {
                                    var juserupdate = respbody.result["userUpdate"];
                                    if( juserupdate != null )
                                    {
                                        userdata.updatePlayerUpdate( juserupdate );
                                    }
                                }catch( Exception e ){}
                                
                                try {
                                    // 実際のメイン処理
                                    var itemlist = HealItemQuery.Of(packedResp);
                                    // The first heal-item entry holds the recovery item count;
                                    // none owned gives 0.
                                    this.recoverItemNum = (0 < itemlist.Length) ? itemlist[0].num : 0;
                                    for(int i=0; i<itemlist.Length; i++)
                                        UnityEngine.Debug.Log("item "+itemlist[i].master_id+" num="+itemlist[i].num);
                                } catch( Exception e ) {
                                    var s = ("reqnmhspapi ok_block: " + e).ToString();
                                    NetLogger.AppLog( s, "MissionMain", 227 );
                                    Debug.LogError(s);
                                }
                            }
                            else
                            {
                                getItemList_recv_ng = true;
                                PopupBoard.CommunicationError( respinfo_, "my_room" );
                            }
                            getItemList_recv_end = true;
                        },
                        // 失敗
                        delegate(OsaError errcode)
                           {
                                PopupBoard.CommunicationError( errcode, "my_room" );
                                getItemList_recv_end = true;
                                getItemList_recv_ng = true;
                           }
                        );
                     }
                    while( getItemList_recv_end == false ) yield return null; // finish waiting
                    
                    // recoverItemNumがおかしかったらやり直し
                    if( this.recoverItemNum<0 || 100000000<this.recoverItemNum ) tryCount--;
                    else break;
                }
            }else{
            // ストーリーモードの場合はプレイヤの情報を取らないので
            // missionResult がNULLになりエラーがでるのでここで初期化
                tutorialMissionDoResult = tutorialMissionResults();
                // Tutorial mode skips the server: the scripted results are loaded and element 0
                // primes missionResult.
                missionResult = tutorialMissionDoResult[0];
            }

        // ゲージ設定が完ったので、ゲージ反映してもらう
        if ((missionBarFG))
        {
            // The bar's starting x scale is taken as 100% width; updateMissionBar then applies the
            // saved progress to it.
            missionProgressBarWidth = missionBarFG.gameObject.transform.localScale.x;
            updateMissionBar();
        }
        else
        {
            debugReport("error: mission_bar not found");
        }


        // 起動した瞬間、ボタンが押せないと触れない裏技で
        // 当たり判定なくなっとるのに押せるようにならないので
        // とりあえず起動から2秒まってから押せるようにしとく。

        while (TimeSpan.Compare(new TimeSpan(0, 0, 2), DateTime.Now - startTime) >= 0) yield return null; // finish waiting

        // Both the small and the big button queue DO_MISSION through selectDoMission.
        missionButton.GetComponent<UIButton>().SetHandler(selectDoMission);
        bigButton.GetComponent<UIButton>().SetHandler(selectDoMission);

        bool game_end = false;
        while (game_end == false)
        {
            while (eventQueue.Count == 0) yield return null; // wait for a message
            // popEvent takes the oldest entry, so events are handled in the order they were
            // queued.
            _Event msg = popEvent(); // get a message

            debugReport("event:"+msg);
            switch (msg)
            {
            case _Event.DO_MISSION:
                {
                    // missionDo may queue further events synchronously (stub mode, tutorial mode
                    // or AP shortage), or later from the API callbacks.
                    missionDo();
                }
                break;

            case _Event.ITEM_GET:
                {
                    onItemGet();
                    if( 0 < YELLOW_TAPE_WAIT ) yield return new WaitForSeconds(YELLOW_TAPE_WAIT);
                }
                break;

            case _Event.COLLECTION_GET:
                {
                    onCollectionGet();
                    if( 0 < YELLOW_TAPE_WAIT ) yield return new WaitForSeconds(YELLOW_TAPE_WAIT);
                }
                break;

            case _Event.COLLECTION_COMPLETE:
                {
                    onCollectionComplete();
                    while (compBoard != null) yield return null; // destroyされたら次なので。
                }
                break;

            case _Event.SLOT:
                {
                    onSlot();
                    while (slotPlay != null) yield return null; // wait for destroy
                }
                break;

            case _Event.FEVER:
                {
                    onFever();
                    if( 0 < YELLOW_TAPE_WAIT ) yield return new WaitForSeconds(YELLOW_TAPE_WAIT);
                }
                break;

            case _Event.LEVEL_UP:
                {
                    onLevelUp();
                    if( 0 < YELLOW_TAPE_WAIT ) yield return new WaitForSeconds(YELLOW_TAPE_WAIT);
                }
                break;
                
            case _Event.WAIT_PLAY_DONE:
                {
                    // Pauses for one second, then waits until ScenePlayer reports "main" again, so
                    // the action animation finishes before any sign for this result appears.
                    int INPUT_WAIT = 1;
                    if( 0 < INPUT_WAIT ) yield return new WaitForSeconds((float)INPUT_WAIT);
                    while (ScenePlayer.Player.CurrentStatus() != "main") yield return null;
                }
                break;

            case _Event.ACTIVATE_BUTTON:
                {
                     // ここんとこ吹き出し消してなかったから消した
                     if(signGet != null)
                       Destroy(signGet);
                     if(signGet2 != null)
                       Destroy(signGet2);
                     if(signComplete != null)
                       Destroy(signComplete);
                     if(signFever != null)
                       Destroy(signFever);
                     if(signLevelup != null)
                       Destroy(signLevelup);
                     if(signClear != null)
                       Destroy(signClear);

                    // This is the last event in a normal action's chain; re-enabling the button
                    // also sets tutorialButtonActivated, which the tutorial coroutine waits on.
                    activateButton();
                }
                break;

            case _Event.MISSION_COMPLETE:
                {
                    // onMissionComplete queues MISSION_COMPLETE_END behind any remaining events,
                    // so the loop ends only after the clear sign's pause.
                    onMissionComplete();
                    if( 0 < YELLOW_TAPE_WAIT ) yield return new WaitForSeconds(YELLOW_TAPE_WAIT);
                }
                break;

            case _Event.MISSION_ERROR:
                {
                    onMissionError();
                }
                break;

            case _Event.MISSION_COMPLETE_END:
                {
                    // Leaves the loop, after which the scene changes to nextScene.
                    game_end = true;
                }
                break;

            case _Event.OUT_OF_MAP:
                {
                    // The WAIT_PLAY_DONE that onOutOfMap queues runs only after this handler
                    // finishes, that is, after the popup is destroyed and the button is active
                    // again.
                    onOutOfMap();
                    while (popupBoard != null) yield return null;
                    activateButton();
                }
                break;
            default:
                throw new Exception("unknown message:" + msg);
            }
        }

        // シーン遷移
        SystemProgram.ChangeAlmighty(nextScene);
    }

    // Update is called once per frame
    public void Update()
    {
        feverUpdate();
    }

    /// <summary>
    /// Runs every frame. Each banner frame moves up toward its slot y at 500 units per second,
    /// snapping into place when within one step or when it is above the slot; each banner's
    /// remaining time is refreshed. Expired banners slide left at 700 units per second until x
    /// drops below -370, and are then removed. Removal waits until after the loop so that indices
    /// stay valid; on later frames the remaining banners climb into the freed slots.
    /// </summary>
    public void feverUpdate()
    {
        // 仕様が端的ではないので、いっそのこと棄却式で
        // 情報が失効してたら棄却
        // そのIDのフィーババナーが存在しなければ生成
        // 存在してたらそのまま維持
        // 棄却されずに残った情報id一覧から棄却フィーバーバナー一覧でソートしてインデックスを作る
        // 各バナーの位置を補正する

        var delIds = new List<FeverInfo>();

        int idx;
        FeverInfo info;
        for (idx = 0; idx < feverInfos.Count; idx++)
        {
            info = feverInfos[idx];

            float maxY = getFeverInfoY(idx);
            Transform goTransform = info.gameObject.transform.parent;
            if(goTransform.localPosition.y != maxY)
            {
                float slideLength = Time.deltaTime * 500;
                // Example: a frame at y -120 whose target became 0 moves about 8.3 units per frame
                // at 60 fps, climbing for roughly 14 frames before it snaps.
                if(maxY - goTransform.localPosition.y <= slideLength)
                {
                    goTransform.localPosition = new Vector3(goTransform.localPosition.x, maxY,
                                    goTransform.localPosition.z);
                }else{
                    goTransform.localPosition = new Vector3(goTransform.localPosition.x,
                                    goTransform.localPosition.y + slideLength,
                                    goTransform.localPosition.z);
                }
            }

            TimeSpan leftSpan = userData.getFeverTimeLeft(info.effect);
            if (TimeSpan.Compare(new TimeSpan(0, 0, 0), leftSpan) >= 0) // no time
            {
                if(info.gameObject.transform.localPosition.x < -370)
                {
                    delIds.Add(info);
                    continue;
                }

                info.gameObject.transform.localPosition = new Vector3(info.gameObject.transform.localPosition.x - Time.deltaTime * 700,
                                info.gameObject.transform.localPosition.y,
                                info.gameObject.transform.localPosition.z);
                // Expired banners show zero while sliding out, rather than a negative span.
                info.setTime(new TimeSpan(0, 0, 0));
            }
            else
            {
                info.setTime(leftSpan);
            }
        }

        // destroy deletes
        foreach(FeverInfo info1 in delIds)
        {
            // Destroys the parent frame created by addFeverInfo, which takes the banner with it.
            GameObject parentGO = info1.gameObject.transform.parent.gameObject;
            feverInfos.Remove(info1);
            Destroy(parentGO);
        }
    }

    /// <summary>
    /// Appends to the end of the queue; duplicate events are kept and each one is handled once.
    /// </summary>
    void addEvent(_Event evt)
    {
        debugReport("addEvent(" + evt + ")");
        eventQueue.Add(evt);
    }

    /// <summary>
    /// Precondition: the queue is not empty, which MainProg ensures by waiting; an empty list would
    /// throw here.
    /// </summary>
    _Event popEvent()
    {
        _Event evt = eventQueue[0];
        eventQueue.RemoveAt(0);
        return evt;
    }
    
    /// <summary>
    /// Outside tutorial mode every press is accepted, and tutorialButtonState becomes PRESSED
    /// either way. The button is disabled before DO_MISSION is queued, so no second action can be
    /// queued until this action's chain re-enables it.
    /// </summary>
    public void selectDoMission()
    {
        if( TutorialBase.IsInTutorial() && tutorialButtonState != TutoButtonState.ACCEPT ) return; // これから出撃ボタンを押せない条件
        tutorialButtonState = TutoButtonState.PRESSED;
        
        debugReport("selectDoMission");
        SoundTable.clip_missionDo(); // a clip getter (obfuscated qhg) read for nothing: it loads the table before the mission sound plays
        disactivateButton();
        addEvent(_Event.DO_MISSION);
    }

    /// <summary>
    /// Converts a percentage to a fraction, e.g. progress 40 gives 0.4; the division is done in
    /// double.
    /// </summary>
    public double getMissionProgress()
    {
        return (double)missionData.progress / 100.0;
    }

    public void missionDo()
    {
        clearLogText();
        if( !TutorialBase.IsInTutorial() )
        {
            // check action point
            int mApNow = userData.mApNow;
            int mApNeeded = missionMaster.need_action;
            // An AP_CONSUME_DOWN fever lowers the cost, truncated to int: need_action 15 at a rate
            // of 0.5 gives 7.
            if( userData.isFever(UserData.FeverEffectType.AP_CONSUME_DOWN) ) mApNeeded = (int)(mApNeeded * userData.feverApConsumeDownRate);
            // With too little AP, nothing is sent and OUT_OF_MAP opens the recovery popup; the
            // button stays disabled until that handler reactivates it.
            if (mApNow < mApNeeded)
            {
                debugReport("out of mAp:["+mApNow+" "+missionMaster.need_action+"]");
                addEvent( _Event.OUT_OF_MAP );
                return; // not enough for doing a mission
            }
        }
        
        // The animation is chosen from the previous result's nextMissionEvent, before this
        // action's response exists. Priority order is clear, then level-up (from the master's exp
        // added to current exp), then slot, then series complete, then item or collection.
        MissionEvent nextMisEvent = missionResult.nextMissionEvent;
        MissionEventType nextEventType = MissionEventType.normal;

        if( nextMisEvent.is_clear ) nextEventType = MissionEventType.do100; // 100%?
        else if( UserData.Instance().nextLevelExp <= UserData.Instance().exp + missionMaster.exp ) nextEventType = MissionEventType.levelup; // levelup?
        else if( nextMisEvent.slot != 0 ) nextEventType = MissionEventType.slot; // slot?
        else if( nextMisEvent.comp_series != 0 ) nextEventType = MissionEventType.complete; // comp_series?
        else if( nextMisEvent.get_collection_id != 0 || nextMisEvent.get_item_id != 0 ) nextEventType = MissionEventType.item; // get item or get collection?
        else if( nextMisEvent.comp_series != 0 ) nextEventType = MissionEventType.complete; // series complete
        
        debugReport("next_event_type="+nextEventType);
        ScenePlayer.Player.PlayEvent(nextEventType);
        SoundTable.play_missionDo();
        
        // The result comes from one of three sources. Stub mode counts locally; normal mode calls
        // the API and continues in onMissionDoSuccess or onMissionDoError; tutorial mode replays
        // the scripted results and applies their playerUpdate immediately.
        if (WWWManager.Instance().useStub)
        {
            missionDoStub();
        }
        else if( !TutorialBase.IsInTutorial() )
        {
            SyretixMissionDoApiArgs apiArg = new SyretixMissionDoApiArgs();
            apiArg.mission_master_id = missionID;
            SyretixApi.missionDo(
                apiArg,
                onMissionDoSuccess,
                onMissionDoError
              );
        }else{
            MissionDoResult result;
            if( tutorialMissionDoCounter < tutorialMissionDoResult.Length )
            {
                // Scripted results are used in order, and element 0 is reused after the last one.
                result = tutorialMissionDoResult[tutorialMissionDoCounter++];
            }else{
                result = tutorialMissionDoResult[0]; // ストーリーの最初から
            }
            this.missionResult = result;
            userData.updateWithUpdateDescription( this.missionResult.playerUpdate );
            this.onMissionSuccess();
            
        }
    }
    
    /// <summary>
    /// Simulates an action locally: adds missionAddPointPerClick to actionCount, clamps it at
    /// missionTotalCost, and derives the progress. With a total of 10 and 1 per click, a count of 9
    /// becomes 10 and progress becomes 100; mission_complete is set because the total was reached
    /// on this click.
    /// </summary>
    public void missionDoStub()
    {
        int newClickCount = missionData.actionCount;
        missionData.actionCount = (int)(missionData.actionCount + missionAddPointPerClick);

        // 進捗率計算
        if (missionTotalCost < missionData.actionCount)
        {
            missionData.actionCount = (int)missionTotalCost;
        }
        // クリアー時のチェック
        if (newClickCount != missionTotalCost && missionData.actionCount == missionTotalCost)
        {
            missionResult.mission_complete = true;
        }
        
        // Integer percentage: a count of 3 out of 10 gives 30.
        missionResult.new_progress = (int)(missionData.actionCount * 100 / missionTotalCost);
        onMissionSuccess();
    }

    // WebAPI通信成功
    public void onMissionDoSuccess(SyretixApiResponse response)
    {
        debugReport("OnSuccess");

        // Status 0 applies the result, status 529 is handled as running out of AP, and any other
        // status opens the communication error popup; on those other statuses no event is queued
        // here.
        if(response.status == 0)
        {
            var result = new MissionDoResult(response.result);
            missionResult = result;
            userData.updateWithUpdateDescription(missionResult.playerUpdate);

            onMissionSuccess();
        }
        else if(response.status == 529)
            addEvent(_Event.OUT_OF_MAP);
        else
            PopupBoard.CommunicationError((SyretixApiResponse.Status)response.status, "my_room");
    }

    // WebAPI通信失敗
    public void onMissionDoError(OsaError error_)
    {
        debugReport("OnError");

        // Stored for onMissionError, which runs later from the queue.
        error = error_;
        addEvent(_Event.MISSION_ERROR);
    }

    /// <summary>
    /// Applies new_progress, asserted to be within 0–100, and queues the follow-ups in a fixed
    /// order: animation wait, item, collection, series complete, level-up, slot with fever, and
    /// finally MISSION_COMPLETE or ACTIVATE_BUTTON. The button therefore returns only after every
    /// sign has played. The exp/gold popup, log text and bar update happen immediately.
    /// </summary>
    public void onMissionSuccess()
    {
        debugReport("onMissionSuccess()");      
        missionData.progress = missionResult.new_progress;
        if (0 > missionData.progress || missionData.progress > 100) throw new AssertionFailedException("(0 <= missionData.progress) and (missionData.progress <= 100)");

        // Each action's signs start again at the first variant and at depth -2.
        resetSign();
        addEvent(_Event.WAIT_PLAY_DONE);

        if (missionResult.get_item_id != 0) addEvent(_Event.ITEM_GET);
        if (missionResult.get_collection_id != 0) addEvent(_Event.COLLECTION_GET);
        if (missionResult.comp_series != 0) addEvent(_Event.COLLECTION_COMPLETE);
        if (missionResult.level_up) addEvent(_Event.LEVEL_UP);
        if (missionResult.slot)
        {
            addEvent(_Event.SLOT);
            // Slot code 1 (MISS) spins the slot without granting a fever.
            if (missionResult.missionEvent.slot != 1) addEvent(_Event.FEVER);
        }
        if (missionResult.mission_complete) addEvent(_Event.MISSION_COMPLETE);
        else addEvent(_Event.ACTIVATE_BUTTON);
        
        if (missionResult.is_boss_unlocked)
        {
            debugReport("boss unlocked: " + curMission.getWorldNo() + "-" + curMission.getAreaNo());

            var areaData = curMission.getAreaData( curMission.getWorldNo(), curMission.getAreaNo() );
            // Marks the area's boss as available in the current mission data.
            areaData.is_boss = true;
        }

        // The popup appears only when exp or gold changed, and it also shows the master's
        // ranking_point.
        if (missionResult.exp_add != 0 || missionResult.gold_add != 0)
        {
            debugReport("exp_add:" + missionResult.exp_add);
            debugReport("gold_add:" + missionResult.gold_add);
            GameObject popup = NMHBehaviour.instantiateResource("UI/mission/popup");
            missionCtrlPanel.AddChild(popup);
            MissionPopup popupScript = popup.GetComponent<MissionPopup>();
            
            popupScript.exp_add = missionResult.exp_add;
            popupScript.gold_add = missionResult.gold_add;
            popupScript.rp_add = missionMaster.ranking_point;
        }
        updateLogText();
        updateMissionBar();
    }

    public void clearLogText()
    {
        logText.clearLog();
    }
    
    public void updateLogText()
    {
        // A random hit text is logged only when no notable event occurred; the first check skips
        // only a boss unlock that is new in this scene.
        if (missionResult.is_boss_unlocked && !isBossUnlocked) return;
        if (missionResult.mission_complete) return;
        if (missionResult.comp_series != 0) return;
        if (missionResult.get_item_id != 0) return;
        if (missionResult.get_collection_id != 0) return;
        if (missionResult.level_up) return;

        logText.addLog(getRandomText());
    }
    
    protected IEnumerator iteGenerator;
    /// <summary>
    /// Advances the endless sequence; Start must already have created iteGenerator.
    /// </summary>
    public string getRandomText()
    {
        iteGenerator.MoveNext();
        return (string)iteGenerator.Current;
    }
    
    protected IEnumerable<string> textGenerator;

    public IEnumerable<string> getRandomTextGenerator()
    {
        // コンボ云々はやめた…
        string[] texts = new string[] { "ゲシッ", "ボガッ", "ホアタタタタタァッ！" };
        int prevIndex = texts.Length;
        
        while (true)
        {
            // Random.Range with ints excludes the upper bound, so it draws from texts.Length-1
            // indices and shifts any draw at or above prevIndex up by one, which means the same
            // text never appears twice in a row. Example: with prev 0, a draw of 0 becomes 1 and a
            // draw of 1 becomes 2. Because prevIndex starts at texts.Length, the first pick is 0
            // or 1.
            int index = UnityEngine.Random.Range(0, texts.Length - 1);
            if (prevIndex <= index) index++; // 重複を抑性。
            prevIndex = index;

            yield return texts[index];
        }
    }

    public void updateMissionBar()
    {
        debugReport("updateMissionBar()");
        
        if ((missionBarFG))
        {
            // Example: a full scale of 2.0 at progress 40 gives an x scale of 0.8; at progress 0
            // the bar is hidden instead of being given a zero scale.
            double newScale = (missionProgressBarWidth * getMissionProgress());
            if (0 < newScale)
            {
                missionBarFG.gameObject.active = true;
                missionBarFG.gameObject.transform.localScale = new Vector3((float)(newScale), missionBarFG.gameObject.transform.localScale.y, missionBarFG.gameObject.transform.localScale.z);
            }
            else
            {
                missionBarFG.gameObject.active = false;
            }
        }

        // update label
        if ((missionBarLabel))
        {
            missionBarLabel.text = missionData.progress + "%";
        }
    }
    
    /// <summary>
    /// Runs only for a non-zero get_item_id, which is asserted. Shows the sign, logs the item name
    /// or a fallback text when the master or its name is missing, puts the thumbnail into the sign,
    /// and lights the matching drop icon.
    /// </summary>
    public void onItemGet()
    {
        int id = missionResult.get_item_id;
        if (id == 0) throw new AssertionFailedException("id != 0");
	debugReport("onItemGet("+id+")");
        signGet = addSign("UI/mission/sign_get");
        // The sign is renamed so that the GameObject.Find below can reach the thumbnail inside it.
        signGet.name = "signGet";
        string name = string.Empty;
        EquipMaster eqmas = MasterDB.getEquipMaster( (uint)id );
        if( eqmas != null )
        {
            if( eqmas.name_tmid != 0 ) name = MasterDBUtil.GetMasterTextJa( (int)eqmas.name_tmid );
            else name = "no name for EquipMaster("+eqmas.id+")";
        }else name = "EquipMaster("+id+") not found";
        logText.addLog(name + "ゲットだぜ！");
        GameObject imageObj = GameObject.Find("signGet/offset/ItemThumbnail");
        UISprite image = null;
        if (imageObj != null) image = imageObj.GetComponent<UISprite>();
        if (image != null && eqmas != null)
        {
            image.SetSpriteImage(eqmas.thumb);
            image.ShiftZ(-1);
        }
        
        // An item may match none, one or several of the three drop slots, and each match lights
        // its icon.
        if (missionResult.get_item_id == missionMaster.item1_drop1) onItem1Get();
        if (missionResult.get_item_id == missionMaster.item1_drop2) onItem2Get();
        if (missionResult.get_item_id == missionMaster.item1_drop3) onItem3Get();
    }

    /// <summary>
    /// Same flow as onItemGet, but using the second sign object and the collection master;
    /// afterwards the treasure icon for the avatar's job is lit, without comparing it to the
    /// collection obtained.
    /// </summary>
    public void onCollectionGet()
    {
        int collection_id = missionResult.get_collection_id;
        if (collection_id == 0) throw new AssertionFailedException("id != 0");
	debugReport("onCollectionGet("+collection_id+")");
        signGet2 = addSign("UI/mission/sign_get");
        signGet2.name = "signGet2";
        string name = string.Empty;
        CollectionMaster clmas = MasterDB.getCollectionMaster( (uint)collection_id );
        if( clmas != null )
        {
            if( clmas.name_tmid != 0 ) name = MasterDBUtil.GetMasterTextJa( (int)clmas.name_tmid );
            else name = "no name for EquipMaster("+clmas.id+")";
        }else name = "EquipMaster("+collection_id+") not found";
        logText.addLog(name + "ゲット！");
        GameObject imageObj = GameObject.Find("signGet2/offset/ItemThumbnail");
        UISprite image = null;
        if (imageObj != null) image = imageObj.GetComponent<UISprite>();
        if (image != null && clmas != null)
        {
            image.SetSpriteImage(clmas.thumb);
            image.ShiftZ(-1);
        }
        
        onTreasureGet();
    }

    /// <summary>
    /// Opens the series-complete board at z -100; its close handler destroys it, which ends
    /// MainProg's wait.
    /// </summary>
    public void onCollectionComplete()
    {
        int collection_id = missionResult.comp_series;
        if (collection_id == 0) throw new AssertionFailedException("id != 0");
	debugReport("onCollectionComplete("+collection_id+")");
        CollectionSeriesMaster clmas = MasterDB.getCollectionSeriesMaster( (uint)collection_id );
        if( clmas != null )
        {
            if( clmas.name_tmid != 0 ) name = MasterDBUtil.GetMasterTextJa( (int)clmas.name_tmid );
            else name = "no name for CollectionSeriesMaster("+clmas.id+")";
        }else name = "CollectionSeriesMaster("+collection_id+") not found";
        logText.addLog(name + "コンプリート！");
        
        compBoard = NMHBehaviour.instantiateResource("UI/mission/MissionCollectionBoard");
        compBoard.transform.localPosition = new Vector3(compBoard.transform.localPosition.x, compBoard.transform.localPosition.y, -100);
        
        SeriesCompleteMain scmain = compBoard.GetComponent<SeriesCompleteMain>();
        scmain.setSeries((uint)collection_id, UserData.Instance().avatar.job);
        scmain.onClose.SetHandler(()=>Destroy(compBoard));
        
    }

    /// <summary>
    /// Shows only a sign and fixed log lines. In the server and tutorial paths the player data was
    /// already updated from playerUpdate before this event.
    /// </summary>
    public void onLevelUp()
    {
        debugReport("onLevelUp()");
        signLevelup = addSign("UI/mission/sign_levelup");
        logText.addLog("レベルアップ！");
        logText.addLog("行動コストが全回復");
        logText.addLog("攻防御コストが全回復");
        logText.addLog("ステータスポイント+1");
        logText.addLog("仲間上限+1");
    }
    
    /// <summary>
    /// Codes 1–6 select the target picture; any other code throws MatchError.
    /// </summary>
    public void onSlot()
    {
        debugReport("onSlot()");
        slotPlay = NMHBehaviour.instantiateResource("UI/mission/slot_play");
        if (!(slotPlay != null)) throw new AssertionFailedException("slotPlay != null");
        SlotMain slotScript = slotPlay.GetComponent<SlotMain>();
        
        switch (missionResult.missionEvent.slot)
        {
        case 1: slotScript.targetType = SlotMain.PicType.MISS; break;
        case 2: slotScript.targetType = SlotMain.PicType.CHERRY; break;
        case 3: slotScript.targetType = SlotMain.PicType.WATER_MELON; break;
        case 4: slotScript.targetType = SlotMain.PicType.BELL; break;
        case 5: slotScript.targetType = SlotMain.PicType.BAR; break;
        case 6: slotScript.targetType = SlotMain.PicType.SEVEN; break;
        default: throw new MatchError( "`missionResult.missionEvent.slot` failed to match `"+missionResult.missionEvent.slot+"`" );
        }
    }

    /// <summary>
    /// Slot code 6 grants all four listed effects. Codes 2–5 each map to one effect whose enum
    /// value is the code minus 2, so code 3 gives value 1. Effects that already have a banner are
    /// skipped.
    /// </summary>
    public void onFever()
    {
        debugReport("onFever()");
        signFever = addSign("UI/mission/sign_fever");
        logText.addLog("フィーバー！");
        
        UserData.FeverEffectType[] effects;
        
        if (missionResult.missionEvent.slot == 6) // トリプル7
        {
            effects = new UserData.FeverEffectType[]{ 
                UserData.FeverEffectType.ITEM_RATE_UP, 
                UserData.FeverEffectType.EXP_UP, 
                UserData.FeverEffectType.GOLD_UP, 
                UserData.FeverEffectType.AP_CONSUME_DOWN
                };
        }
        else
        {
            effects = new UserData.FeverEffectType[]{ (UserData.FeverEffectType)(missionResult.missionEvent.slot - 2) };
        }
        
        foreach (UserData.FeverEffectType effect in effects)
        {
            if(!isNewFever(effect))
                continue;

            addFeverInfo(effect);
        }
    }

    /// <summary>
    /// Queues the end of the loop. The boss message replaces the usual clear lines only the first
    /// time the boss unlocks in this scene.
    /// </summary>
    public void onMissionComplete()
    {
        debugReport("onMissionComplete");
        signClear = addSign("UI/mission/sign_clear");
        addEvent(_Event.MISSION_COMPLETE_END);

        if (missionResult.is_boss_unlocked && !isBossUnlocked)
        {
            logText.addLog("次はボスだな！");
            isBossUnlocked = true;
        }
        else
        {
            logText.addLog("クリアー！");
            logText.addLog("ステータスポイント+1");
        }
    }

    public void onMissionError()
    {
        debugReport("onMissionError");
        PopupBoard.CommunicationError( error, "my_room" );
    }

    /// <summary>
    /// Plays the no-energy animation and opens the AP popup. Button 0 closes it, button 1 uses a
    /// recovery item (labelled with the count, or disabled with its case hidden when none are
    /// left), and button 2 goes to the shop. MainProg waits until popupBoard has been destroyed.
    /// </summary>
    public void onOutOfMap()
    {
        disactivateButton();
        
        ScenePlayer.Player.PlayEvent(MissionEventType.noenergy);
        addEvent(_Event.WAIT_PLAY_DONE);
        
        popupBoard = NMHBehaviour.instantiateResource("UI/mission/MissionEmptyBoard");

        // ポップアップの要素セットアップ
        var popup = popupBoard.GetComponent<PopupBoard>();
        // コンプのボタンをセットする / 共通ボタン
        popup.SetButton( 0, CompilerGenerated.ObjectActionFromAction.Adapt(new System.Action(onCompleteDialogPressed)) );

        if (0 < recoverItemNum) // AP回復のボタンをセットする / 行動回復
        {
            // Appends the count to the existing sub-text.
            popup._subText[0].text += recoverItemNum;
            popup.SetButton(1, new System.Action<object>(onHeal));
        }
        else
        {
            popup.ActivateButton(1, false);
            GameObject caseR = NMHBehaviour.findGameObjectWithPath("PopupBord/Case1");
            caseR.SetActiveRecursively(false);
        }
        
        // ボタンをセットする / ゲットAP
        popup.SetButton(2, new System.Action<object>(onGotoShop));
    }
    
    public void onCompleteDialogPressed()
    {
        if (popupBoard == null) return;
        Destroy(popupBoard);
    }
    
    /// <summary>
    /// Destroys the popup and opens the shop scene on tab 1; it does nothing if the popup is
    /// already gone.
    /// </summary>
    public void onGotoShop(System.Object dummy)
    {
        if (popupBoard == null) return;
        Destroy(popupBoard);
        
        ScreenItemSelectBase.SetLastViewedTabIndex(typeof(ScreenShop), 1);
        SystemProgram.ChangeAlmighty("shop_gacha");
    }
    
    /// <summary>
    /// Disables the heal button before the request so it cannot be sent twice; the outcome arrives
    /// in onItemUseSuccess or onItemUseError.
    /// </summary>
    public void onHeal(object dummy)
    {
    	if(popupBoard != null){
    	PopupBoard popup = popupBoard.GetComponent<PopupBoard>();
		popup.ActivateButton(1, false);
    	}
		SyretixItemUseApiArgs apiArg = new SyretixItemUseApiArgs();
		apiArg.item_id = HEAL_ITEM_ID;
    	
		SyretixApi.itemUse(
			apiArg,
			onItemUseSuccess,
			onItemUseError
		);
    }
    // アイテム使用
    public void onItemUseSuccess(SyretixApiResponse response)
    {
    	debugReport("OnSuccess");
    
    	if(response.status == 0)
    	{
    		// On success the local count drops by one, the AP update is applied and the popup is
    		// destroyed, which lets the OUT_OF_MAP handler re-enable the mission button.
    		recoverItemNum--;
		userData.updateWithUpdateDescription(new UserData.UpdateDescription(response.result["playerUpdate"]));
		
			if(popupBoard != null)
				Destroy(popupBoard);
		}
		else PopupBoard.CommunicationError( (SyretixApiResponse.Status)response.status, "my_room" );
    }
    
    // WebAPI通信失敗
    public void onItemUseError(OsaError error_)
    {
        debugReport("OnError");
	error = error_;
	// The queued MISSION_ERROR is handled only after the OUT_OF_MAP handler finishes, which is
	// once the popup is closed.
	addEvent(_Event.MISSION_ERROR);
    }

    /// <summary>
    /// tutorialButtonActivated mirrors the button's state for the tutorial coroutine.
    /// </summary>
    public void activateButton()
    {
        buttonOn.SetActiveRecursively(true);
        buttonOff.SetActiveRecursively(false);
        bigButton.SetActiveRecursively(true);
        tutorialButtonActivated = true;
    }

    public void disactivateButton()
    {
        buttonOn.SetActiveRecursively(false);
        buttonOff.SetActiveRecursively(true);
        bigButton.SetActiveRecursively(false);
        tutorialButtonActivated = false;
    }
    
    public void resetSign()
    {
        signNum = 0;
        currentDepth = -2;
    }
    
    /// <summary>
    /// Example after resetSign: the first sign uses resource at z -2, the second uses resource+"2"
    /// at z -4, and the third uses the plain resource again at z -6.
    /// </summary>
    public GameObject addSign(string resource)
    {
        GameObject sign = null;
        if (signNum % 2 == 1)
        {
            sign = NMHBehaviour.instantiateResource(resource + "2");
        }
        else
        {
            sign = NMHBehaviour.instantiateResource(resource);
        }
        missionCtrlPanel.AddChild(sign);
        signNum++;
        sign.transform.localPosition = new Vector3(sign.transform.localPosition.x, sign.transform.localPosition.y, currentDepth);
        currentDepth -= 2f;
        return sign;
    }

    /// <summary>
    /// Each drop-icon handler asserts that the master drop id is non-zero; if the equip master is
    /// missing, the icon is left unchanged.
    /// </summary>
    public void onItem1Get()
    {
        var equip_id = missionMaster.item1_drop1;
        if (equip_id == 0) throw new AssertionFailedException("equip_id != 0");
        var masterData = MasterDB.getEquipMaster( (uint)equip_id );
        if (masterData != null) icons[0].SetSpriteImage(masterData.thumb);
    }

    public void onItem2Get()
    {
        var equip_id = missionMaster.item1_drop2;
        if (equip_id == 0) throw new AssertionFailedException("equip_id != 0");
        var masterData = MasterDB.getEquipMaster( (uint)equip_id );
        if (masterData != null) icons[1].SetSpriteImage(masterData.thumb);
    }

    public void onItem3Get()
    {
        var equip_id = missionMaster.item1_drop3;
        if (equip_id == 0) throw new AssertionFailedException("equip_id != 0");
        var masterData = MasterDB.getEquipMaster( (uint)equip_id );
        if (masterData != null) icons[2].SetSpriteImage(masterData.thumb);
    }

    /// <summary>
    /// The treasure depends on avatar.job: jobs 0, 1 and 2 pick treasure_hero1 to treasure_hero3,
    /// any other job throws, and so does a treasure id of 0.
    /// </summary>
    public void onTreasureGet()
    {
        int style = UserData.Instance().avatar.job;
        int collection_id = 0;
        switch (style)
        {
        case 0: collection_id = (int)missionMaster.treasure_hero1; break;
        case 1: collection_id = (int)missionMaster.treasure_hero2; break;
        case 2: collection_id = (int)missionMaster.treasure_hero3; break;
        default: throw new MatchError( "`style` failed to match `"+style+"`" );
        }
        if (collection_id == 0) throw new AssertionFailedException("collection_id != 0");

        CollectionMaster masterData = MasterDB.getCollectionMaster( (uint)collection_id );
        if (masterData != null) icons[3].SetSpriteImage(masterData.thumb);
    }

    /// <summary>
    /// Linear scan that returns false when a banner for the effect already exists.
    /// </summary>
    public bool isNewFever(UserData.FeverEffectType effect)
    {
        foreach(FeverInfo info in feverInfos)
        {
            if(info.effect == effect)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Creates an empty frame under feverRoot at the next slot's y and places the banner prefab
    /// inside it. feverUpdate later moves the frame vertically and the banner horizontally, and
    /// destroys the frame when the banner is removed.
    /// </summary>
    public void addFeverInfo(UserData.FeverEffectType effect)
    {
        GameObject frame = new GameObject();
        feverRoot.AddChild(frame);
        frame.transform.localPosition = Vector3.zero;
        frame.transform.localScale = Vector3.one;

        frame.transform.localPosition = new Vector3(frame.transform.localPosition.x,
                        getFeverInfoY(feverInfos.Count),
                        frame.transform.localPosition.z);

        GameObject fever = NMHBehaviour.instantiateResource("UI/mission/FeverTime");
        FeverInfo feverInfo = fever.GetComponent<FeverInfo>();
        feverInfos.Add(feverInfo);

        frame.AddChild(fever);
        fever.transform.localPosition = Vector3.zero;
        fever.transform.localScale = Vector3.one;

        feverInfo.setType(effect);
    }

    /// <summary>
    /// Slots are spaced 60 units downward: index 0 is at 0 and index 2 is at -120.
    /// </summary>
    public float getFeverInfoY(int idx)
    {
        return -60 * idx;
    }

    /// <summary>
    /// Scripted sequence. After loading finishes and a two-second pause, it repeats one pattern
    /// four times: play the story steps, allow only the big button (ACCEPT), wait for PRESSED, lock
    /// the button again, then wait until the action's events have re-enabled the button, plus one
    /// second. It ends by changing to my_room.
    /// </summary>
    IEnumerator tutorial()
    {
      // Presses are ignored from the start until the first story step allows them.
      tutorialButtonState = TutoButtonState.FORBIDDEN;

      // 画面描画の遅さなど理由でチュートリアル開始のタイミングを遅れさせる
      while(SystemProgram.GetCommonPanelUI().isNowLoading()) yield return null;

      // 一旦通信中のフラグを確認せずボタンおして抜け出す問題チェック
      TutorialBase.DisableUI();
      int INPUT_WAIT = 2;
      if( 0 < INPUT_WAIT ) yield return new WaitForSeconds((float)INPUT_WAIT); // 通信中は少し待ってみるテスト
      
      // mis4
      TutorialBase.Start("mis4");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mis5");

      tutorialButtonState = TutoButtonState.ACCEPT;
      // Only bigButton stays usable while the coroutine waits for the press.
      TutorialBase.DisableUIWithout(bigButton);
      while(tutorialButtonState != TutoButtonState.PRESSED) yield return null;
      tutorialButtonState = TutoButtonState.FORBIDDEN;
      TutorialBase.DisableUI();

      TutorialBase.Term();

      // データ取得時間調整（出撃ボタンを押された後はマップに戻るよりもレベルアップの演出がされるのでストーリーはそこにはない
      while(!tutorialButtonActivated) yield return null;
      INPUT_WAIT = 1;
      if( 0 < INPUT_WAIT ) yield return new WaitForSeconds((float)INPUT_WAIT); // なぜか次のストーリーがすぐ始まるので少し間を開けます

      // mis6
      TutorialBase.Start("mis6");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mod-mis6-1");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mod-mis6-2");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mis7");

      tutorialButtonState = TutoButtonState.ACCEPT;
      TutorialBase.DisableUIWithout(bigButton);
      while(tutorialButtonState != TutoButtonState.PRESSED) yield return null;
      tutorialButtonState = TutoButtonState.FORBIDDEN;
      TutorialBase.DisableUI();

      TutorialBase.Term();

      // データ取得時間調整
      while(!tutorialButtonActivated) yield return null;
      INPUT_WAIT = 1;
      if( 0 < INPUT_WAIT ) yield return new WaitForSeconds((float)INPUT_WAIT);

      // mis8-1
      TutorialBase.Start("mod1-mis8-1");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mod1-mis8-2");

      tutorialButtonState = TutoButtonState.ACCEPT;
      TutorialBase.DisableUIWithout(bigButton);
      while(tutorialButtonState != TutoButtonState.PRESSED) yield return null;
      tutorialButtonState = TutoButtonState.FORBIDDEN;
      TutorialBase.DisableUI();

      TutorialBase.Term();

      // データ取得時間調整
      while(!tutorialButtonActivated) yield return null;
      INPUT_WAIT = 1;
      if( 0 < INPUT_WAIT ) yield return new WaitForSeconds((float)INPUT_WAIT);

      // mis9
      TutorialBase.Start("mis9");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mod2-mis9-2");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mod2-mis9-3");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mis10");
      
      tutorialButtonState = TutoButtonState.ACCEPT;
      TutorialBase.DisableUIWithout(bigButton);
      while(tutorialButtonState != TutoButtonState.PRESSED) yield return null;
      tutorialButtonState = TutoButtonState.FORBIDDEN;
      TutorialBase.DisableUI();
      
      TutorialBase.Term();

      // データ取得時間調整
      while(!tutorialButtonActivated) yield return null;
      INPUT_WAIT = 1;
      if( 0 < INPUT_WAIT ) yield return new WaitForSeconds((float)INPUT_WAIT);

      // mis11
      TutorialBase.Start("mis11");
      while(TutorialBase.IsBusy()) yield return null;
      TutorialBase.Start("mis12");
      while(TutorialBase.IsBusy()) yield return null;

      SystemProgram.ChangeAlmighty("my_room");
    }


    /// <summary>
    /// Loads the tutorial_mission_do_result text asset, parses it, and builds one result per
    /// element of its missionDo array. Each element's nextMissionEvent is replaced with the
    /// following element's missionEvent, so the animation chosen from one result previews the event
    /// of the next element; the last element keeps the nextMissionEvent from the JSON.
    /// </summary>
    MissionDoResult[] tutorialMissionResults()
    {
        // JSONを全て開く
        object json_obj = UnityEngine.Resources.Load("tutorial_mission_do_result");
        TextAsset json_text  = json_obj as TextAsset;
        // resources.load で指定したファイル名でResourceを取得
        
        // jsonパース
        JsonData json__ = MyJsonMapper.ToObject(json_text.text);
        if (json__ == null) throw new AssertionFailedException("json != null");
        JsonData missionDo = json__["missionDo"]; // jsonの"missionDo"を開く
        
        // missionDoの長さでオブジェクトの数作る
        var results = new MissionDoResult[missionDo.Count];
        for(int i=0; i<results.Length; i++)results[i] = new MissionDoResult(missionDo[i]);

        // ひとつ前の要素のnextMissionEventに現在のmissionEventを代入
        for(int i=0; i<results.Length-1; i++)
          results[i].nextMissionEvent = results[i+1].missionEvent;
        
        return results;
    }
}
