/*
 * Runs a scripted scene: it loads character models, the camera, effects, sound and the boss UI,
 * and moves through named coroutine states. Awake does the setup and starts MainProg. MainProg
 * waits for asset bundles, may fetch the player's equipment list from the server, starts the
 * per-frame input loop and enters the state named by InitialState. changeCurrent swaps one state
 * coroutine for another. FingerGestures callbacks buffer raw input that inputLoop publishes as
 * one-frame flags. A static event queue and the static current-state name are shared by every
 * Player instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Boo.Lang.Runtime;
using UnityEngine;
using SysaTra;

namespace ScenePlayer
{
    [Serializable]
    public partial class Player : NMHBehaviour
    {
        public bool eraseAllEffectAtGo = true;
        public bool traceWait = false;

        /// <summary>
        /// Number of character slots; every index-checked helper accepts 0 to CHAR_MAX-1.
        /// </summary>
        protected readonly int CHAR_MAX = 6;
        /// <summary>
        /// Character slots. A null entry is an empty slot: getChar throws for it, while destroyChar
        /// and enableChar skip it.
        /// </summary>
        private ICharModel[] _chars;
        
        public enum Mode
        {
            IN_PLAY,
            OUT_OF_PLAY
        };

        /// <summary>
        /// Published input flags that scripts read through the inp_* properties. inputLoop resets
        /// them each frame, so each one is true for a single frame only.
        /// </summary>
        private bool _inp_touch;
        private bool _inp_tap;
        private bool _inp_swipe_up;
        private bool _inp_swipe_down;
        private bool _inp_swipe_left;
        private bool _inp_swipe_right;
        protected enum swipe
        {
            no,
            up,
            down,
            left,
            right
        };
        /// <summary>
        /// The last swipe direction handled in the current frame. When several swipes are buffered,
        /// the last one wins, while each matching direction flag above stays set.
        /// </summary>
        private swipe _inp_swipe;

        [Serializable]
        public class Event
        {
            /// <summary>
            /// Event name. PlayEvent fills it from the argument's ToString().
            /// </summary>
            public string name;
            /// <summary>
            /// Optional follow-up name; it is null when the single-argument PlayEvent was used.
            /// PopEvent copies it to LastPoppedNextEvent.
            /// </summary>
            public string next;
        }
        /// <summary>
        /// Awake resets this to -1 and LoadFriendAvatar sets it to the selected friend's ID. It is
        /// static, so it lasts across scenes until the next Awake.
        /// </summary>
        [NonSerialized]
        public static int HelperID = -1;
        /// <summary>
        /// Static, so events queued from anywhere reach whichever Player is running. MainProg
        /// clears it before the first state starts.
        /// </summary>
        [NonSerialized]
        private static Queue<Event> _eventQueue = new Queue<Event>();
        /// <summary>
        /// Set only by PopEvent; they keep their values after the queue empties.
        /// </summary>
        [NonSerialized]
        static private string _lastPoppedEvent;
        [NonSerialized]
        static private string _lastPoppedNextEvent;
        /// <summary>
        /// The status name given to the latest changeCurrent, or empty after StopCurrent. Public
        /// code reads it through CurrentStatus().
        /// </summary>
        [NonSerialized]
        static private string _currentStatus = string.Empty;
        /// <summary>
        /// The name the running state coroutine was started with. StopCoroutine(string) needs that
        /// same name to stop it.
        /// </summary>
        [NonSerialized]
        static private string _currentCoroutineName = string.Empty;
        
        /// <summary>
        /// Optional static log sink; addLog does nothing until setLogText gives it one.
        /// </summary>
        [NonSerialized]
        static private LogText _logText;
        
        private BossUI _bossUI = new BossUI();
        
        #region paths
        /// <summary>
        /// Base prefixes joined to relative paths by the loaders: models in LoadStandalone,
        /// LoadComponentModel and LoadAndEquip, effects in EmitEffect, and audio clips in SoundPlay
        /// and BgmStart.
        /// </summary>
        public string _modelBasePath = "Assets_3d/Model/";
        public string _effectBasePath = "Effects/";
        public string _soundBasePath = "Sounds/";
        public string[] _uiPaths = { "BossRoot/Boss_Panel_common",
                                     "BossRoot/Boss_Panel", };
        #endregion

        #region status
        /// <summary>
        /// MainProg keeps waiting on the current state only while this stays IN_PLAY.
        /// </summary>
        protected Mode mode = Mode.IN_PLAY;
        /// <summary>
        /// The running state coroutine, or null when no state runs. Its value is one of the loop
        /// conditions in MainProg.
        /// </summary>
        private Coroutine current;
        #endregion

        #region params
        protected GameObject cameraObj;
        protected Animation cameraAnim;
        protected Dictionary<string, bool> inputState = new Dictionary<string, bool>();
        /// <summary>
        /// Seconds of scaled time since MainProg began the scene. Update adds to it unless
        /// pauseTimer is set.
        /// </summary>
        protected float timer;
        protected bool pauseTimer;
        #endregion

        #region properties
        /// <summary>
        /// False both before Awake has found the camera and while no camera clip is playing.
        /// </summary>
        public bool IsCameraPlaying
        {
        #pragma warning disable 108, 114
            get { return cameraAnim != null && cameraAnim.isPlaying; }
        #pragma warning restore 108, 114
        }
        #endregion

        #region heplers
        /// <summary>
        /// Ensures a trailing "/" and removes a leading "/", using Boo's RuntimeServices helpers
        /// for the slice and the comparison.
        /// </summary>
        public string normalizeDirectoryString(string path)
        {
            var normalpath = path;
            if (RuntimeServices.Mid(normalpath, -1, 1) != "/")
            {
                normalpath = normalpath + "/";
            }
            if (RuntimeServices.EqualityOperator(normalpath[0], "/"))
            {
                normalpath = RuntimeServices.Mid(normalpath, 1, -1);
            }
            return normalpath;
        }
        #endregion

        /// <summary>
        /// Only the slot array is sized here. Camera, boss data and everything else are resolved in
        /// Awake.
        /// </summary>
        public Player()
        {
            _chars = new ICharModel[CHAR_MAX];
            fingerGestureOk = true;
        }

        /// <summary>
        /// Null both before the server reply and when no request was made, so callers must treat
        /// null as "no equipment data".
        /// </summary>
        SysaTra.APIRespEquipment[] playerEquipments
        {
            get { return (playerEquipListResp == null) ? null : playerEquipListResp.equipList; }
        }
        
        SysaTra.APIRespEquipList playerEquipListResp;

        protected EnemyMaster currentBossMaster;
        /// <summary>
        /// Returns empty when no boss master was found. Any failure of the text lookup gives "...."
        /// instead of an exception. The win and lose variants below follow the same rules with
        /// other text IDs.
        /// </summary>
        protected string getBossSerif()
        {
            return (currentBossMaster == null) ?
                (string.Empty) :
                ((Func<string>)(delegate()
                    {
                        try { return MasterDBUtil.GetMasterTextJa((currentBossMaster.serif_tmid)); }
                        catch (Exception) { return "...."; }
                    }))()
            ;
        }
        protected string getBossWinSerif()
        {
            return (currentBossMaster == null) ?
                (string.Empty) :
                ((Func<string>)(delegate()
                    {
                        try { return MasterDBUtil.GetMasterTextJa((currentBossMaster.serif_win_tmid)); }
                        catch (Exception) { return "...."; }
                    }))()
            ;
        }
        protected string getBossLoseSerif()
        {
            return (currentBossMaster == null) ?
                (string.Empty) :
                ((Func<string>)(delegate()
                    {
                        try { return MasterDBUtil.GetMasterTextJa((currentBossMaster.serif_lose_tmid)); }
                        catch (Exception) { return "...."; }
                    }))()

            ;
        }
        
        /// <summary>
        /// Raw tap flag set by onTap; inputLoop moves it into _inp_tap and clears it.
        /// </summary>
        bool inpTapFlag = false;
        
        [Serializable]
        public class SwipeData
        {
            public UnityEngine.Vector2 pos;
            public FingerGestures.SwipeDirection dir;
            public float vel;
        };
        /// <summary>
        /// Swipes received from FingerGestures since the last inputLoop tick. All of them are
        /// handled and then discarded on each tick.
        /// </summary>
        List<SwipeData> swipeBuffer = new List<SwipeData>();
        
        /// <summary>
        /// Raw finger-down flag set by onDown and published as _inp_touch.
        /// </summary>
        bool inpDownFlag = false;
        
        /// <summary>
        /// Runs the scene setup in a fixed order. awakeSub runs after the base setup and before
        /// MainProg starts, so a derived class can adjust fields before the main flow reads them.
        /// </summary>
        public void Awake()
        {
            HelperID = -1;
            
            // In tutorial mode, server data is not requested. MainProg still sends the equip
            // request if reqEquipDataToServer is set.
            if (TutorialBase.IsInTutorial() || playTutorialDebug) {
                tutorial = true;
            }
            if (tutorial) {
                reqDataToServer = false;
            }
            
            for (int i = 0; i < _chars.Length; ++i) {
                _chars[i] = null;
            }
            
            // The dedicated scene camera is preferred, and an object named "Camera" is the
            // fallback. The scene cannot start without one of them.
            cameraObj = GameObject.Find("ScenePlayerCamera");
            if (cameraObj == null) {
                cameraObj = GameObject.Find("Camera");
            }
            if (cameraObj == null) throw new AssertionFailedException("cameraObj != null");
            
            cameraAnim = ExtensionModule.SetComponent<Animation>(cameraObj);
            
            // Null when the mission or master lookup fails; the boss text getters then return
            // empty strings.
            currentBossMaster = getCurrentBossMaster();
            
            _bossUI.init(bossPartsPaths());                         /// MEMO: UI/Bossのパーツのパス
            
            if (useFingerGesture) {
                NMHBehaviour.instantiateResource("FingerGestureInitializer");
            }
            
            awakeSub();
            
            // Started last, so MainProg sees the camera, boss master and flags set above.
            StartCoroutine(MainProg());
        }

        /// <summary>
        /// The boss UI roots for BossUI.init, as pairs of (scene path, key prefix). The parts are
        /// addressed as "/Target", "/Time/Progress Bar" and so on, so the prefix is empty. A scene
        /// without the boss UI finds nothing and registers no parts.
        /// </summary>
        protected string[][] bossPartsPaths()
        {
            return new string[][] { new string[] { "UI/Boss", string.Empty } };
        }
        
        /// <summary>
        /// Clears only the published flags. Buffered swipes and the raw tap and down flags remain,
        /// so input that arrived this frame still appears on the next inputLoop tick.
        /// </summary>
        public void clearAllInputFlags()
        {
            _inp_touch = false;
            _inp_swipe_up = false;
            _inp_swipe_down = false;
            _inp_swipe_left = false;
            _inp_swipe_right = false;
            _inp_swipe = swipe.no;
            _inp_tap = false;
            _inp_touch = false;
        }

        /// <summary>
        /// Turns the buffered gesture callbacks into per-frame flags. Each tick first clears every
        /// published flag and then sets the flags for input received since the previous tick. A tap
        /// in frame N is therefore visible for one frame and gone by the next one.
        /// </summary>
        public System.Collections.IEnumerator inputLoop()
        {
            while (true) {
                // Yields before each round, so the first round happens one frame after MainProg
                // starts the loop.
                yield return null;
                
                _inp_touch = false;
                _inp_swipe_up = false;
                _inp_swipe_down = false;
                _inp_swipe_left = false;
                _inp_swipe_right = false;
                _inp_swipe = swipe.no;
                _inp_tap = false;
                _inp_touch = false;


                // While fingerGestureOk is false, buffered input is thrown away rather than held,
                // so gestures made during that time never show up later.
                if (fingerGestureOk) {
                    foreach (SwipeData d in swipeBuffer) {
                        switch (d.dir)
                        {
                        case FingerGestures.SwipeDirection.Up:
                            _inp_swipe_up = true;
                            _inp_swipe = swipe.up;
                            break;
                        case FingerGestures.SwipeDirection.Down:
                            _inp_swipe_down = true;
                            _inp_swipe = swipe.down;
                            break;
                        case FingerGestures.SwipeDirection.Left:
                            _inp_swipe_left = true;
                            _inp_swipe = swipe.left;
                            break;
                        case FingerGestures.SwipeDirection.Right:
                            _inp_swipe_right = true;
                            _inp_swipe = swipe.right;
                            break;
                        }
                    }
                    swipeBuffer.Clear();
                    
                    _inp_tap = inpTapFlag;
                    inpTapFlag = false;
                    
                    _inp_touch = inpDownFlag;
                    inpDownFlag = false;
                } else {
                    swipeBuffer.Clear();
                    
                    inpTapFlag = false;
                    inpDownFlag = false;
                }
            }
        }
        
        /// <summary>
        /// Time.deltaTime is scaled time, so the timer follows Time.timeScale; changeCurrent puts
        /// the scale back to 1 for each new state.
        /// </summary>
        public void Update()
        {
            if (!pauseTimer) {
                timer += Time.deltaTime;
            }
            doUpdate();
        }
        
        public override void awakeSub()
        {
        }
        
        /// <summary>
        /// 外部設定を反映させます。
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// メインの更新処理。
        /// </summary>
        public override void doUpdate()
        {
        }

        /// <summary>
        /// Base returns empty, and MainProg throws on an empty name. A derived class must return
        /// the name of its first state coroutine.
        /// </summary>
        protected override string InitialState()
        {
            return string.Empty;
        }

        /// <summary>
        /// Uses the coroutine name as the status name as well.
        /// </summary>
        public void changeCurrent(string name)
        {
            changeCurrent(name, name);
        }
        
        /// <summary>
        /// Safe to call when no state runs: the stop is skipped and the name fields are still
        /// cleared. After this, MainProg's loop ends because current is null.
        /// </summary>
        public void StopCurrent()
        {
            if (current != null) {
                StopCoroutine(_currentCoroutineName);
            }
            current = null;
            _currentStatus = string.Empty;
            _currentCoroutineName = string.Empty;
        }
        
        /// <summary>
        /// Stops the previous state by its stored name before starting the new one, so only one
        /// state coroutine runs at a time. name must be a coroutine method on this object, because
        /// it is started by string.
        /// </summary>
        public void changeCurrent(string name, string statname)
        {
            // Each state starts at normal speed, whatever slow-motion or pause the previous state
            // left behind.
            Time.timeScale = 1;
            if (current != null) {
                StopCoroutine(_currentCoroutineName);
            }
            current = StartCoroutine(name); // nameのコルーチンが終了したら、メインコルーチン自体を止める。
            _currentStatus = statname;
            _currentCoroutineName = name;
        }

        /// <summary>
        /// Gate checked by inputLoop; the constructor sets it to true.
        /// </summary>
        protected bool fingerGestureOk;
        
        protected bool noDamageMode    = false;
        
        protected bool tutorial = false;
        protected bool tutorialStop = false;
        protected string tutorialStepName = null;
        
        /// <summary>
        /// The scene's main flow. Asset bundles must be ready before Initialize runs. Server data,
        /// if requested, must arrive before the avatar is read and before the first state begins,
        /// and the function then waits on the state coroutines until play ends.
        /// </summary>
        public System.Collections.IEnumerator MainProg()
        {
            ResourceLoader.LoadCharWpnMotBundles();
            
            // Polls once per frame; nothing else starts until the bundles are ready.
            while (!ResourceLoader.IsCharWpnMotBundlesReady()) {
                yield return null;
            }

            Initialize();

            timer = 0;

            playerEquipListResp = null;
            // When neither flag is set, playerEquipListResp stays null, and the equipment helpers
            // fall back to the tutorial list or return zero.
            if (this.reqDataToServer || this.reqEquipDataToServer) {
                bool fin = false;
                bool hasError = false;
                // Requests one entry from offset 0.
                var da = new SyretixEquipListApiArgs {
                    limit = 1,
                    offset = 0,
                };
                // Both callbacks set fin, so the wait loop below ends on success, on a non-OK
                // status and on a transport error alike; in the error paths playerEquipListResp
                // stays null.
                SyretixApi.equipList(da, delegate(SyretixApiResponse respbody) {
                    var result = new SysaTra.APIRespEquipList(respbody.result);
                    switch ((SyretixApiResponse.Status)respbody.status)
                    {
                    case SyretixApiResponse.Status.OK:
                        var ud = UserData.Instance();
                        try {
                            // Each user-data update has its own empty catch, so a missing or
                            // malformed section is skipped without blocking the later updates or
                            // the storing of the equipment list.
                            var update = respbody.result["playerUpdate"];
                            if (update != null) ud.updatePlayerUpdate(update);
                        } catch (System.Exception) {
                        }
                        
                        if (!("equipList" == "profileGet" || "equipList" == "battleStart" || "equipList" == "battleEnter")) {
                            try {
                                var ply = respbody.result["player"];
                                if (ply != null) ud.updatePlayer(ply);
                            } catch (System.Exception) {
                            }
                        }
                        try {
                            var ply = respbody.result["userUpdate"];
                            if (ply != null) ud.updatePlayerUpdate(ply);
                        } catch (System.Exception) {
                        }
                        
                        try {
                            this.playerEquipListResp = result;
                        } catch (System.Exception ex) {
                            var msg = ("reqnmhspapi ok_block: "+ex).ToString();
                            NetLogger.AppLog(msg, "ScenePlayer", 1251);
                            UnityEngine.Debug.LogError(msg);
                        }
                        break;
                    default:
                        // A non-OK status shows the communication error popup for "my_room" but
                        // still lets the scene continue with no equipment data.
                        hasError = true;
                        var status = (SyretixApiResponse.Status)respbody.status;
                        PopupBoard.CommunicationError(status, "my_room");
                        break;
                    }
                    fin = true;
                }, delegate(OsaError errcode) {
                    PopupBoard.CommunicationError(errcode, "my_room");
                    fin = true;
                    hasError = true;
                });
                while (!fin) {
                    yield return null;
                }
            }
            
            var cud = UserData.Instance();
            // Read after the request so any player update from the reply is included;
            // LoadPlayerAvatar and currentPlayerStyle depend on it.
            playerAvatar = cud.avatar;

            // Started by name, the same way as the state coroutines; it runs for the object's
            // lifetime.
            StartCoroutine("inputLoop");

            // Drops events queued before this scene's first state, for example from an earlier
            // scene, because the queue is static.
            _eventQueue.Clear();

            var s = InitialState();
            if (string.IsNullOrEmpty(s)) throw new Exception("no initial state");

            changeCurrent(s);

            // Waits on whichever coroutine current holds on each pass, so a changeCurrent made
            // inside a state is picked up on the next pass.
            while (current != null && mode == Mode.IN_PLAY) {
                yield return current;
            }
        }
        
        /// <summary>
        /// Destroys each loaded model and then replaces the array, leaving all CHAR_MAX slots
        /// empty.
        /// </summary>
        protected void destroyChars()
        {
            for (int i = 0; i < _chars.Length; i++) {
                if (_chars[i] != null) {
                    _chars[i].DestroyMe();
                }
            }
            _chars = new ICharModel[CHAR_MAX];
        }
        /// <summary>
        /// Throws for an index outside 0..CHAR_MAX-1. An empty slot is not an error.
        /// </summary>
        protected void destroyChar(int idx)
        {
            if (idx < 0 || idx >= CHAR_MAX) throw new Exception("invalid index char"+idx);
            var ch = _chars[idx];
            if (ch != null) {
                ch.DestroyMe();
                _chars[idx] = null;
            }
        }
        /// <summary>
        /// Does nothing for an empty slot; b true enables the model and false disables it.
        /// </summary>
        protected void enableChar(int idx, bool b)
        {
            if (idx < 0 || idx >= CHAR_MAX) throw new Exception("invalid index char"+idx);
            var ch = _chars[idx];
            if (ch != null) {
                if (b) ch.enable();
                else ch.disable();
            }
        }
        /// <summary>
        /// Throws both for a bad index and for an empty slot, so every helper that calls it needs
        /// the model loaded first.
        /// </summary>
        protected ICharModel getChar(int index)
        {
            if (index < 0 || index >= CHAR_MAX) throw new Exception("invalid index char"+index);
            if (_chars[index] == null) throw new Exception("not loaded any model char"+index);
            return _chars[index];
        }
        /// <summary>
        /// Does not check the index, so a value outside 0..5 raises the array's own
        /// IndexOutOfRangeException. The previous model in the slot is destroyed before it is
        /// replaced.
        /// </summary>
        protected void LoadStandalone(int index, string path)
        {
            if (_chars[index] != null) {
                _chars[index].DestroyMe();
            }
            _chars[index] = StandaloneModel.Create("char"+index);
            _chars[index].Load(_modelBasePath + path);
        }
        /// <summary>
        /// Same slot rules as LoadStandalone, but it creates a CharModel named "compo" plus the
        /// index.
        /// </summary>
        protected void LoadComponentModel(int index, string path)
        {
            if (_chars[index] != null) {
                _chars[index].DestroyMe();
            }
            _chars[index] = CharModel.Create("compo"+index);
            _chars[index].Load(_modelBasePath + path);
        }

        SysaTra.APIRespAvatart playerAvatar;

        /// <summary>
        /// Builds the player's own avatar from the data MainProg read. playerEquipments is null
        /// when no equip list was fetched.
        /// </summary>
        protected void LoadPlayerAvatar(int index)
        {
            {
                if (_chars[index] != null) {
                    _chars[index].DestroyMe();
                }
            }
            // dump is called on playerAvatar as an instance, so the avatar must have been set by
            // MainProg before this runs.
            playerAvatar.dump();
            
            _chars[index] = CharModel.CreateAvatar(playerAvatar, playerEquipments);
        }
        
        /// <summary>
        /// Reports whether a friend was chosen in UIBossBefore before this scene.
        /// </summary>
        protected bool HasFriend()
        {
            return UIBossBefore.IsFriendSelected();
        }
        
        protected Style GetFriendStyle()
        {
            // When no friend avatar is selected, -1 is cast to Style, which no named Style member
            // needs to match.
            return (Style)(UIBossBefore.LastSelectedPlayerAvatar != null ? ((int)UIBossBefore.LastSelectedPlayerAvatar.style) : -1);
        }

        protected bool IsFriendAMan()
        {
            // sex 1 counts as a man. With no friend avatar selected, the answer is true.
            return UIBossBefore.LastSelectedPlayerAvatar != null ? (UIBossBefore.LastSelectedPlayerAvatar.sex == 1) : true;
        }
        
        protected int GetFriendGender()
        {
            // Unlike IsFriendAMan there is no null check, so a friend avatar must be selected. The
            // result is 1 for sex 1 and 0 for any other value.
            return UIBossBefore.LastSelectedPlayerAvatar.sex == 1 ? 1 : 0;
        }

        /// <summary>
        /// Logs and throws when the StageControl component is missing from this GameObject, instead
        /// of returning null.
        /// </summary>
        protected StageControl GetStageControl()
        {
            var sc = this.gameObject.GetComponent<StageControl>();
            if (sc == null) {
                var msg = "StageControlスクリプト貼付けてねーぞゴルァう".ToString();
                NetLogger.AppLog(msg, "ScenePlayer", 1350);
                UnityEngine.Debug.LogError(msg);
                throw new AssertionFailedException("false");
            }
            return sc;
        }

        /// <summary>
        /// Loads the selected friend's avatar into a slot, equips the weapon matching the friend's
        /// style, and records the friend's ID in HelperID.
        /// </summary>
        protected void LoadFriendAvatar(int index)
        {
            var avatar = UIBossBefore.LastSelectedPlayerAvatar;
            var equipments = UIBossBefore.LastSelectedPlayerEquipments;
            // Both the avatar and the equipment list are needed to build the friend; if either is
            // missing, the player's own avatar is loaded instead.
            if (avatar != null && equipments != null) {
                if (_chars[index] != null) {
                    _chars[index].DestroyMe();
                }
                _chars[index] = CharModel.CreateAvatar(avatar, equipments);
            } else {
                // フォールバック
                LoadPlayerAvatar(index);
            }
            // Runs whenever the friend avatar exists, even after the fallback. With null
            // equipments, EquipFromEquipmentList returns at once.
            if (avatar != null) {
                var eqtype = EnumsModule.StyleToEquipmentType(avatar.style);
                EquipFromEquipmentList(index, equipments, eqtype);
            }
            // Set in every path, including the fallback.
            HelperID = UIBossBefore.LastSelectedPlayerID;
        }
        
        /// <summary>
        /// The slot must be loaded; the model is instantiated under the "3D" resource path and
        /// attached to the named bone.
        /// </summary>
        protected void LoadAndEquip(int index, string bone, string path)
        {
            ICharModel c = getChar(index);
            GameObject obj = instantiateResource(_modelBasePath + path, "3D");
            c.attach(obj, bone);
        }
        /// <summary>
        /// Returns without change for a null list or when no slot equipment of eqtype exists.
        /// Otherwise the slot must hold a model, because getChar throws for an empty one.
        /// </summary>
        protected void EquipFromEquipmentList(int index, SysaTra.APIRespEquipment[] eqs, EquipmentType eqtype)
        {
            if (eqs == null) return;
            var e = SysaTraModule.firstSlotEquipment(eqs, eqtype);
            if (e == null) return;
            
            // 装備リストにこのタイプの装備があるやん
            // 最初の装備を着せよっか
            ICharModel c = getChar(index);
            // WEAPON_ASSASSIN gets a single instance on WPN_R. Every other type gets two separate
            // instances, since one GameObject cannot hang on both bones.
            if (eqtype == EquipmentType.WEAPON_ASSASSIN) {
                // 暗殺者はメインを右のみに装備する
                var obj = instantiateResource(e.model_name, "3D");
                c.attach(obj, "WPN_R");
            } else {
                // 武器の場合両手に装備する
                foreach (var bone in new string[] { "WPN_R", "WPN_L" }) {
                    var obj = instantiateResource(e.model_name, "3D");
                    c.attach(obj, bone);
                }
            }
        }
        
        /// <summary>
        /// Picks the weapon from the server list when it is present and from the tutorial equipment
        /// otherwise, then attaches it as EquipFromEquipmentList does.
        /// </summary>
        protected void LoadAndEquipAsPlayer(int index, EquipmentType eqtype)
        {
            SysaTra.APIRespEquipment e = null;

            // playerEquipments is also null when the reply had no equipList, so either null leads
            // to the tutorial equipment.
            if (this.playerEquipments == null || playerEquipListResp == null) {
                var tuEqList = TutorialEquipments.GetEquips();
                if (tuEqList != null) {
                    e = SysaTraModule.topEquipment((from ee in tuEqList select ee).ToArray(), eqtype);
                }
            } else {
                e = playerEquipListResp.firstSlotEquipment(eqtype);
            }
            
            // No matching equipment, or no tutorial list, leaves the model unequipped.
            if (e == null) return;
            
            // 装備リストにこのタイプの装備があるやん
            // 最初の装備を着せよっか
            ICharModel c = getChar(index);
            if (eqtype == EquipmentType.WEAPON_ASSASSIN) {
                // 暗殺者はメインを右のみに装備する
                var obj = instantiateResource(e.model_name, "3D");
                c.attach(obj, "WPN_R");
            } else {
                // 武器の場合両手に装備する
                foreach (var bone in new string[] { "WPN_R", "WPN_L" }) {
                    var obj = instantiateResource(e.model_name, "3D");
                    c.attach(obj, bone);
                }
            }
        }
        
        /// <summary>
        /// Removes every attached object from the slot's model; the slot must be loaded.
        /// </summary>
        protected void UnequipAll(int index)
        {
            ICharModel c = getChar(index);
            c.detachAll();
        }
        
        protected void PlayMotion(int index, string motion, bool loop_)
        {
            ICharModel c = getChar(index);
            c.PlayAnimation(motion, loop_);
        }
        /// <summary>
        /// Plays the named clip on the camera object found in Awake.
        /// </summary>
        protected void PlayCamera(string motion)
        {
            loadAndPlayAnimation(cameraObj, motion);
        }
        
        /// <summary>
        /// Destroys only effects created through EmitEffect. An effect that has already destroyed
        /// itself is passed to Destroy as a destroyed object, and the list is emptied either way.
        /// </summary>
        protected void EraseAllEffects()
        {
            foreach (var go in effectList) {
                UnityEngine.Object.Destroy(go);
            }
            effectList.Clear();
        }
        /// <summary>
        /// Plays an effect at a fixed world position after delay for span seconds and records it so
        /// that EraseAllEffects can remove it.
        /// </summary>
        protected EffectPlayer EmitEffect(string path, float x, float y, float z, float delay, float span, System.Action handler)
        {
            var efp = EffectPlayer.Create();
            efp.EmitHandler = handler;
            efp.Play(_effectBasePath + path, new Vector3(x, y, z), delay, span);
            effectList.Add(efp.gameObject);
            return efp;
        }

        /// <summary>
        /// Plays an effect on a bone of the model in slot charidx; the slot must be loaded.
        /// </summary>
        protected EffectPlayer EmitEffect(string path, int charidx, string boneName, bool sticky, float delay, float span, System.Action handler)
        {
            var efp = EffectPlayer.Create();
            efp.EmitHandler = handler;
            // Sticky is passed through to the EffectPlayer unchanged.
            efp.Sticky = sticky;
            efp.Model = getChar(charidx);
            efp.BoneName = boneName;
            efp.Play(_effectBasePath + path, delay, span);
            effectList.Add(efp.gameObject);
            return efp;
        }
        
        /// <summary>
        /// Returns at once; the clip plays later inside a coroutine.
        /// </summary>
        protected void EmitSound(string path, float delay)
        {
            StartCoroutine(SoundPlay(path, delay));
        }
        /// <summary>
        /// Loads the clip before waiting. Because StartCoroutine runs the body up to the first
        /// yield, a missing sound throws during the EmitSound call itself.
        /// </summary>
        protected System.Collections.IEnumerator SoundPlay(string path, float delay)
        {
            AudioClip clip = loadAudioClip(_soundBasePath + path);
            if (clip == null) throw new Exception("cannot load sound:" + path);
            // Zero or a negative delay plays the clip in the same frame.
            if (delay > 0) yield return new WaitForSeconds(delay);
            AudioSource.PlayClipAtPoint(clip, Vector3.zero);
        }
        protected void BgmStart(string path, bool loop)
        {
            // The old BGM is stopped first, so a clip that fails to load leaves silence rather
            // than the previous track.
            BgmStop();
            // Reuses the AudioSource on this GameObject for BGM, so BgmStop can find it with
            // GetComponent.
            AudioSource src = ExtensionModule.SetComponent<AudioSource>(gameObject);
            if (src != null) {
                AudioClip clip = loadAudioClip(_soundBasePath + path);
                if (clip != null) {
                    src.clip = clip;
                    src.loop = loop;
                    src.Play();
                }
            }
        }
        /// <summary>
        /// Does nothing when no AudioSource was ever added.
        /// </summary>
        protected void BgmStop()
        {
            AudioSource src = gameObject.GetComponent<AudioSource>();
            if (src != null) src.Stop();
        }

        /// <summary>
        /// Shows the common panel without notifications and binds bottom icons 0 to 4, each of
        /// which switches to another scene. Nothing happens when the panel is not present.
        /// </summary>
        protected void EnableCommonMenuForMission()
        {
            var cpu = SystemProgram.GetCommonPanelUI();
            if (cpu != null) {
                cpu.enable();
                cpu.DisableNotification();
                // The lambdas capture no locals, so reusing this variable does not change a
                // handler already passed to EnableBottomIcon.
                Action onclick;
                onclick = ()=>SystemProgram.ChangeAlmighty("my_room");
                cpu.EnableBottomIcon(0, "icon_home", "マイルーム", onclick);
                onclick = ()=>SystemProgram.ChangeAlmighty("world_area_select");
                cpu.EnableBottomIcon(1, "icon_exit", "外出", onclick);
                onclick = ()=>SystemProgram.ChangeAlmighty("gousei_select");
                cpu.EnableBottomIcon(2, "icon_gosei", "合成", onclick);
                onclick = ()=>SystemProgram.ChangeAlmighty("shop_gacha");
                cpu.EnableBottomIcon(3, "icon_shop", "ショップ", onclick);
                onclick = ()=>SystemProgram.ChangeAlmighty("sumaho_select");
                cpu.EnableBottomIcon(4, "icon_smaho", "メニュー", onclick);
            }
        }
        

        /// <summary>
        /// Calls ToString on the argument, so a null e throws NullReferenceException. Enum values
        /// are queued by their names.
        /// </summary>
        public static void PlayEvent(object e)
        {
            _eventQueue.Enqueue(new Event{ name = e.ToString() });
        }
        /// <summary>
        /// Both arguments are converted with ToString, so neither may be null.
        /// </summary>
        public static void PlayEvent(object e, object n)
        {
            _eventQueue.Enqueue(new Event{ name = e.ToString(), next = n.ToString() });
        }
        /**
         * Player.PopEvent()
         * Playerクラスにバッファされているイベント（名前の配列）から、
         * もっとも先頭の名前（文字列）を取り出す。
         * 空っぽの場合、空文字列を返します。
         */
        public static string PopEvent() 
        {
            if (_eventQueue.Count == 0) return string.Empty;
            var ev = _eventQueue.Dequeue();
            // Recorded so a state can read the event's follow-up name after popping it.
            _lastPoppedEvent = ev.name;
            _lastPoppedNextEvent = ev.next;
            return ev.name;
        }

        /// <summary>
        /// Peeks only; nothing is removed from the queue.
        /// </summary>
        public static bool HasEvent()
        {
            return _eventQueue.Count > 0;
        }
        public static void EventClear()
        {
            _eventQueue.Clear();
        }
        /// <summary>
        /// Exposes the live queue itself, so changes made through it affect PopEvent.
        /// </summary>
        public static Queue<Event> EventFlags
        {
            get { return _eventQueue; }
        }
        public static string LastPoppedEvent
        {
            get { return _lastPoppedEvent; }
        }
        public static string LastPoppedNextEvent
        {
            get { return _lastPoppedNextEvent; }
        }
        /// <summary>
        /// Returns the status name of the running state, or empty when no state runs.
        /// </summary>
        public static string CurrentStatus()
        {
            return _currentStatus;
        }
        
        /// <summary>
        /// Casts the avatar's job to Style, giving 0 when no avatar was loaded.
        /// </summary>
        public Style currentPlayerStyle()
        {
            return (Style)(playerAvatar == null ? 0 : playerAvatar.job);
        }
        
        /// <summary>
        /// Finds the boss for the current round, falling back to round master 1 and enemy master 1
        /// when a lookup returns null. Any exception makes it return null.
        /// </summary>
        public EnemyMaster getCurrentBossMaster()
        {
            try {
                var curmis = CurrentMissionData.Instance();
                var stage = curmis.getRoundNo();
                var area = curmis.getWorldNo();
                var world = curmis.getAreaNo();
                var rid = MasterDBUtil.FindRoundMasterID(area, world, stage);
                // A negative round ID makes the checked cast throw OverflowException; for example,
                // rid -1 leads to a null result through the catch below.
                var rm = MasterDB.getRoundMaster(checked((uint)rid));
                if (rm == null) rm = MasterDB.getRoundMaster(1);
                uint boss = rm.boss;
                var b = MasterDB.getEnemyMaster(boss);
                if (b == null) b = MasterDB.getEnemyMaster(1);
                return b;
            } catch (Exception) {
                return null;
            }
        }
        
        /// <summary>
        /// Gives 0 when there is no equipment data, whether no request was made or the request
        /// failed.
        /// </summary>
        public int equipAttackTotal(EquipmentType type)
        {
            return (playerEquipments == null) ? 0 : SysaTraModule.totalAttack(playerEquipments, type);
        }
        /// <summary>
        /// Gives 0 without equipment data; otherwise it sums the defence of armor.
        /// </summary>
        public int equipDefenceTotal()
        {
            return (playerEquipments == null) ? 0 : SysaTraModule.totalArmorDefence(playerEquipments);
        }
        
        /// <summary>
        /// Reads the level from the shared UserData.
        /// </summary>
        public int getPlayerLevel()
        {
            var ud = UserData.Instance();
            return ud.level;
        }
        
        /// <summary>
        /// Returns the live slot array, so outside code sees the slots change as models load.
        /// </summary>
        public ICharModel[] Characters
        {
            get { return _chars; }
        }

        /// <summary>
        /// Inspector-serialized backing fields for the four English-named properties below. Only
        /// the first one defaults to true.
        /// </summary>
        public bool 通信するのかごるぁ = true;
        public bool 装備を鯖からもらうのかごるぁ;
        public bool フィンガージェスチャー;
        public bool チュートリアルやりてーのかゴルア;

        public bool reqDataToServer     { get { return 通信するのかごるぁ;       } set { 通信するのかごるぁ    = value; } }
        public bool reqEquipDataToServer{ get { return 装備を鯖からもらうのかごるぁ;       } set { 装備を鯖からもらうのかごるぁ    = value; } }
        public bool useFingerGesture    { get { return フィンガージェスチャー; } set { フィンガージェスチャー = value; } }
        public bool playTutorialDebug   { get { return チュートリアルやりてーのかゴルア; } set { チュートリアルやりてーのかゴルア = value; } }
        
        /// <summary>
        /// GameObjects created by EmitEffect and waiting for EraseAllEffects.
        /// </summary>
        private List<GameObject> effectList = new List<GameObject>();


        #region input device
        /// <summary>
        /// True for one frame after a finger goes down.
        /// </summary>
        public bool inp_touch
        {
            get { return _inp_touch; }
        }
        public bool inp_tap
        {
            get { return _inp_tap; }
        }
        /// <summary>
        /// True for one frame after an upward swipe; the other three swipe properties behave the
        /// same way for their directions.
        /// </summary>
        public bool inp_sup
        {
            get { return _inp_swipe_up; }
        }
        public bool inp_sdown
        {
            get { return _inp_swipe_down; }
        }
        public bool inp_sleft
        {
            get { return _inp_swipe_left; }
        }
        public bool inp_sright
        {
            get { return _inp_swipe_right; }
        }
        /// <summary>
        /// The single last direction handled in the frame, or no.
        /// </summary>
        protected swipe inp_swipe
        {
            get { return _inp_swipe; }
        }
        #endregion

        

        /// <summary>
        /// Static, so one LogText serves every Player.
        /// </summary>
        public static void setLogText(LogText logText_)
        {
            _logText = logText_;
        }
        
        /// <summary>
        /// Silently drops the log when no LogText was set.
        /// </summary>
        public static void addLog(string log)
        {
            if (_logText != null) {
                _logText.addLog(log);
            }
        }
        
        /// <summary>
        /// The boss UI that Awake initialises from bossPartsPaths.
        /// </summary>
        public BossUI BossUI {
            get { return _bossUI; }
        }


        /// <summary>
        /// Subscribes only when useFingerGesture is set. The flag must have the same value in
        /// OnDisable, or handlers stay subscribed after disable or are never removed.
        /// </summary>
        public void OnEnable()
        {
            if (useFingerGesture) {
                FingerGestures.OnTap += onTap;
                FingerGestures.OnSwipe += onSwipe;
                FingerGestures.OnFingerDown += onDown;
            }
        }
        
        public void OnDisable()
        {
            if (useFingerGesture) {
                FingerGestures.OnTap -= onTap;
                FingerGestures.OnSwipe -= onSwipe;
                FingerGestures.OnFingerDown -= onDown;
            }
        }

        /// <summary>
        /// Callbacks only set raw state; inputLoop publishes it on its next tick.
        /// </summary>
        public void onTap(UnityEngine.Vector2 pos)
        {
            inpTapFlag = true;
        }
        
        /// <summary>
        /// Every swipe is kept until inputLoop handles it, so several swipes in one frame all set
        /// their direction flags.
        /// </summary>
        public void onSwipe(UnityEngine.Vector2 p, FingerGestures.SwipeDirection d, float v)
        {
            swipeBuffer.Add(new SwipeData { pos = p, dir = d, vel = v });
        }
        
        public void onDown(int index, UnityEngine.Vector2 pos)
        {
            inpDownFlag = true;
        }
    }
}
