/*
 * Plays scripted versus-battle presentations: two or more character models, their weapons, a scene
 * camera and timed effect and sound events. Subclasses fill the set table in initTableSub with
 * PlaySetData entries, each keyed by a style and choice. StartPlaySet picks the best-scoring entry
 * for the current PlayCondition and builds its event list. Env turns that list into enumerators,
 * and Update then advances them once per frame. Env resolves winner and loser through the shared
 * currentCondition, so the condition must be set before a set starts, and initMain must run before
 * any set so that characters and camera objects exist.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NMHPVPMotionsBase: NMHBehaviour
{
    /// <summary>
    /// A motion event is a coroutine over an Env, and each float it yields is the time in seconds
    /// that Env.exec waits before advancing it again.
    /// </summary>
    public delegate IEnumerable<float> MotionEvent(Env env);
    /// <summary>
    /// Returning false removes a set from selection, because PlaySetData.match then scores it -1.
    /// </summary>
    public delegate bool PlayGuard(PlayCondition cond);
    /// <summary>
    /// Called on every start of a set, so each run gets a fresh event list.
    /// </summary>
    public delegate List<MotionEvent> PlayBodyGenerator();

    protected GameObject    cambase;
    protected GameObject    camobj;
    protected Animation     camanim;
    /// <summary>
    /// Eight fixed slots: indices 0 and 1 are the two fighters loaded by initMain, and the rest are
    /// only reached through getChar by index.
    /// </summary>
    protected Chara[]       chars = new Chara[] { new Chara("1P"), new Chara("2P"),new Chara("R1"),new Chara("R2"),new Chara("R3"),new Chara("R4"),new Chara("R5"),new Chara("R6") };

    /// <summary>
    /// Shared with every Env through CurrentCondition; the StartPlaySet overloads that take a
    /// condition or set name replace it with a new instance.
    /// </summary>
    protected PlayCondition currentCondition = new PlayCondition();
    /// <summary>
    /// Indexed by the integer value of AttachPosition in Chara.equip, which returns early for any
    /// value outside this array.
    /// </summary>
    [NonSerialized] static string[] attachPositionNames = new string[] { "WPN_R", "WPN_L" };

    public Chara getChar(int cidx) {
        // Out-of-range indices give null rather than throwing, and callers such as
        // Env.playCharMotion rely on that to skip unknown characters.
        return (cidx >= 0 && cidx < chars.Length) ? chars[cidx] : null;
    }

    public void disableAllChar() {    
        foreach (Chara chara in chars) {
            if(chara!=null)chara.disable();
        }
    }

    [Serializable]
    public enum Reversable
    {
        REV_NOT,
        REV_OK
    }

    [Serializable]
    public class PlayCondition
    {
        public Style style;
        public Message choise;
        public bool playerLost;
        private Side mWinnerSide;
        private Side mLoserSide;
        public int combo;
        public Boo.Lang.List hp;
        public Boo.Lang.List epower;

        public Boo.Lang.List favStyle;

        bool ody;

        /// <summary>
        /// Gives hp, epower and favStyle two slots each, indexed by a side's integer value, then
        /// reset clears the play fields.
        /// </summary>
        public PlayCondition() 
        {
            if(!ody){
                mWinnerSide = Side.PLAYER;
                hp = new Boo.Lang.List(new object[]{(float)0, (float)0}, true);
                epower = new Boo.Lang.List(new object[]{(float)0, (float)0}, true);
                favStyle = new Boo.Lang.List(new object[]{Style.NONE, Style.NONE}, true);
                ody=true;
            }
            reset();
        }

        /// <summary>
        /// Chains to the default constructor first, so reset runs before style and choice are
        /// applied and does not clear them.
        /// </summary>
        public PlayCondition(Style _style, Message _choise) :
            this()
        {
            style = _style;
            choise = _choise;
        }

        public bool playerWin
        {
            get { return !playerLost; }
        }

        /// <summary>
        /// Setting either side also sets the other through otherSide, so winner and loser never
        /// name the same side.
        /// </summary>
        public Side winnerSide
        {
            set { 
                mWinnerSide = value;
                mLoserSide = otherSide(value);
            }
            get { return mWinnerSide; }
        }

        public Side loserSide
        {
            get { return mLoserSide; }
            set {
                mLoserSide = value;
                mWinnerSide = otherSide(value);
            }
        }

        public bool enemyWin
        {
            get { return playerLost; }
        }

        public float winnerHP
        {
            // Indexes hp by the winner's integer value, while playerHP and enemyHP below read
            // fixed slots 0 and 1.
            get { return (float)hp[(int)winnerSide]; }
        }

        public float loserHP
        {
            get { return (float)hp[(int)loserSide]; }
        }

        public float playerHP
        {
            get { return (float)hp[0]; }
        }

        public float enemyHP
        {
            get { return (float)hp[1]; }
        }

        public float winnerPOW
        {
            get { return (float)epower[(int)winnerSide]; }
        }

        public float loserPOW
        {
            get { return (float)epower[(int)loserSide]; }
        }

        public float playerPOW
        {
            get { return (float)epower[0]; }
        }

        public float enemyPOW
        {
            get { return (float)epower[1]; }
        }

        public bool favoriteStyle
        {
            // True when the winner's favourite style, read from favStyle by side, equals the style
            // of this condition.
            get { return (Style)favStyle[(int)winnerSide] == style; }
        }

        public void reset()
        {
            style = Style.NONE;
            choise = Message.NO_MSG;
            playerLost = false;
            // Both assignments go through the paired setters, so the second one rewrites the
            // winner as well.
            winnerSide  = Side.PLAYER;
            loserSide   = Side.ENEMY;
            combo = 0;
        }

        public override string ToString()
        {
            return "condition(" + style + "/" + choise+ ")";
        }

        public void setWinnerSide(Side side)
        {
            winnerSide  = side;
            loserSide   = otherSide(side);
        }

        /// <summary>
        /// Scores how well a requested condition fits this one. NONE style and NO_MSG choice act as
        /// wildcards, and exact matches rank above wildcards. Example: this set has style S and
        /// choice NO_MSG, and the request has style S and choice C. styleMatch is true, choiseMatch
        /// is false because this choice is NO_MSG, and choiseWild is true, so the score is 5000.
        /// </summary>
        public int match(PlayCondition cond)
        {
            Style _style = cond.style;
            Message _choise = cond.choise;
            // The style only matches when the requested style is not NONE; choiseMatch below needs
            // this condition's choice to be set instead.
            bool styleMatch = 
                (_style != Style.NONE && _style == style);
            bool styleWild = 
                (_style == Style.NONE || style == Style.NONE);
            bool choiseMatch =
                (choise != Message.NO_MSG && _choise == choise);
            bool choiseWild =
                (choise == Message.NO_MSG || _choise == Message.NO_MSG);

            // The tiers are far apart, so the +1 a passing guard adds in PlaySetData.match only
            // breaks ties within one tier.
            return (styleMatch && choiseMatch) ? 10000 : ((styleMatch && choiseWild) ? 5000 : ((styleWild && choiseMatch) ? 1000 : ((styleWild && choiseWild) ? 100 : 0)));
        }
    }

    [Serializable]
    public class Chara
    {
        public string       myname;
        /// <summary>
        /// Non-empty only after testLoadWeapons; equip then uses these preloaded objects and
        /// ignores preparedWeapons.
        /// </summary>
        private GameObject[]     weapons = new GameObject[0];
        public CharModel    charModel;
        public GameObject   charModelObj;
        /// <summary>
        /// Three slots of model paths filled by prepareEquipmentModel and indexed by the Message
        /// value; equip instantiates from them when no preloaded weapons exist.
        /// </summary>
        public string[]     preparedWeapons = new string[3];
        /// <summary>
        /// Holds the objects that equip instantiated, so unequip can destroy them, while preloaded
        /// weapons are only detached and hidden.
        /// </summary>
        public List<GameObject>     createdWeapons = new List<GameObject>();

        public Chara(string _name)
        {
            myname = _name;
        }

        /// <summary>
        /// Reuses the existing object and CharModel component if present, and disposes the old
        /// models before setting the new table, so calling it again replaces the character.
        /// </summary>
        public void load(string modelTablePath, int[] wears) {
            if (charModelObj==null) charModelObj = new GameObject(myname);
            if (charModelObj.GetComponent<CharModel>()==null) 
                charModelObj.AddComponent<CharModel>();
            charModel = charModelObj.GetComponent<CharModel>();
            charModel.Dispose();
            charModel.SetTable(modelTablePath);
            charModel.LoadModels(wears);
        }

        /// <summary>
        /// Unlike the table overloads, this builds a new CharModel and takes its root object, then
        /// renames it to this character's name.
        /// </summary>
        public void load(SysaTra.APIRespAvatart avtr, SysaTra.APIRespEquipment[] eqs) {
            charModel = CharModel.CreateAvatar(avtr, eqs);
            charModelObj = charModel.rootObject();
            charModelObj.name = myname;
        }

        public void load(CharModelTable modelTable, int[] wears) {
            if (charModelObj==null) charModelObj = new GameObject(myname);
            if (charModelObj.GetComponent<CharModel>()==null) 
                charModelObj.AddComponent<CharModel>();
            charModel = charModelObj.GetComponent<CharModel>();
            charModel.Dispose();
            charModel.SetTable(modelTable);
            charModel.LoadModels(wears);
        }


        /// <summary>
        /// Expects at least three paths; slot order must match the Message values later passed to
        /// equip.
        /// </summary>
        public void testLoadWeapons(string[] model_paths) {
            GameObject weapon0 = NMHBehaviour.instantiateResource(model_paths[0], "3D");
            GameObject weapon1 = NMHBehaviour.instantiateResource(model_paths[1], "3D");
            GameObject weapon2 = NMHBehaviour.instantiateResource(model_paths[2], "3D");
            
            this.weapons = new GameObject[] { weapon0, weapon1, weapon2 };
        }

        public void equip(Message choise) {
            equip(choise, AttachPosition.RIGHT_HAND);
        }

        /// <summary>
        /// Attaches the weapon for a choice to the bone named by the attach position, taking either
        /// the preloaded weapon or a new instance from the prepared path.
        /// </summary>
        public void equip(Message choise, AttachPosition eq) {
            if ((int)eq < 0 || (int)eq >= NMHPVPMotionsBase.attachPositionNames.Length)
                return;

            string boneName = NMHPVPMotionsBase.attachPositionNames[(int)eq];
            
            GameObject wpn = null;
            if(weapons.Length > 0) {
                // A choice with no preloaded slot, or an empty slot, leaves the hands unchanged.
                if ((int)choise < 0 || (int)choise >= weapons.Length) return;
                wpn = weapons[(int)choise];
                if (wpn == null) return;

                enableGameObject(wpn);
                GameObject model = charModel.GetBaseModel();
                attachToBone(wpn, model, boneName);
            } else {
                string model_path = preparedWeapons[(int)choise];
                // An empty path is skipped and no weapon is attached.
                if (!String.IsNullOrEmpty(model_path)) {
                    wpn = instantiateResource(model_path, "3D");
                    enableGameObject(wpn);
                    GameObject model = charModel.GetBaseModel();
                    attachToBone(wpn, model, boneName);
                    createdWeapons.Add(wpn);
                }
            }
            if(wpn != null && eq == AttachPosition.LEFT_HAND) {
                // とりあえずナイフとか刃を立てる技で左右対称になると見た目変に感じる部分のお茶濁し
                wpn.transform.localRotation = Quaternion.AngleAxis(180, Vector3.up) * Quaternion.AngleAxis(180,Vector3.right);
            }
        }

        public void prepareEquipmentModel(Message choise, string model_path) {
            preparedWeapons[(int)choise] = model_path;
        }

        public void unequip() {
            // Preloaded weapons stay alive for reuse, while instantiated ones are destroyed and
            // the list is cleared so a later equip starts empty.
            foreach (GameObject wpn in weapons)
                if (wpn != null) { detachFromParent(wpn); disableGameObject(wpn); }
            foreach (GameObject wpn in createdWeapons) {
                if (wpn != null) Destroy(wpn);
            }
            createdWeapons.Clear();
        }

        /// <summary>
        /// Hides the model and the preloaded weapons.
        /// </summary>
        public void disable() {
            if (charModel != null) charModel.disable();
            foreach (GameObject wpn in weapons)
                disableGameObject(wpn);
        }

        public void enable () {
            if (charModel != null) charModel.enable();
        }

        public void playAnimation(string motion, bool loop) {
            charModel.PlayAnimation(motion, loop);
        }
    }

    public Dictionary<string, List<MotionEvent>> motions { // to avoid problem of Boo.Lang.Hash
        get {return _motions; }
    }
    [Serializable]
    public class Env
    {
        /// <summary>
        /// Effects created through createEffectPlayer are owned by this Env and destroyed in
        /// destroy.
        /// </summary>
        protected List<EffectPlayer> effectList = new List<EffectPlayer>();

        /// <summary>
        /// Parallel arrays: enums[i] is the running event and times[i] is its remaining wait in
        /// seconds.
        /// </summary>
        protected IEnumerator<float>[] enums;
        protected float[] times;
        /// <summary>
        /// Sub-environments started by playCharMotion; they run and are destroyed together with
        /// this one.
        /// </summary>
        protected List<Env> children = new List<Env>();
        protected NMHPVPMotionsBase parent;

        public Env(NMHPVPMotionsBase _parent) {
            parent = _parent;
            init();
        }

        /// <summary>
        /// Destroys the previous effects and children before emptying the arrays, so
        /// re-initialising stops what was running.
        /// </summary>
        public void init() {
            destroy();
            enums = new IEnumerator<float>[0];
            times = new float[0];
        }

        public int getWinnerIndex() {
            return (int)parent.CurrentCondition.winnerSide;
        }

        public int getLoserIndex() {
            return (int)parent.CurrentCondition.loserSide;
        }

        public void destroy() {
            foreach(EffectPlayer ep in effectList) {
                ep.destroyMe();
            }
            effectList.Clear();

            // Recursive, so a whole tree of nested motion environments is torn down from the root.
            foreach(Env env in children) {
                env.destroy();
            }
            children.Clear();
        }


        public EffectPlayer createEffectPlayer() {
            EffectPlayer e = EffectPlayer.Create();
            effectList.Add(e);
            return e;
        }

        public void startSound(string path) {
            AudioClip clip = NMHBehaviour.loadAudioClip(path);
            if(clip != null) {
                // Plays at the world origin, not at a character.
                AudioSource.PlayClipAtPoint(clip, Vector3.zero);
            }  else {
                string s = ("cannot load sound:" + path).ToString();
                NetLogger.AppLog(s, "NMHPVPMotionsBase", 326);
                Debug.LogError(s);
             }
        }

        /// <summary>
        /// Shows the character and plays its animation. If a motion list is registered under the
        /// same name, it also starts that list in a new child Env, so character motions can carry
        /// their own timed events.
        /// </summary>
        public void playCharMotion(int cidx, string motion, bool loop = false) {
            Chara ch = getChar(cidx);
            if (ch == null || motion == null) return;

            ch.enable();
            ch.playAnimation(motion, loop);
            if(parent.motions.ContainsKey(motion)) {
                List<MotionEvent> subEvts = parent.motions[motion];
                Env env = new Env(parent);
                children.Add(env);
                env.execInit(subEvts);
            }
        }

        public Chara getChar(int cidx) {
            return parent.getChar(cidx);
        }

        /// <summary>
        /// Waits the given number of frames: one zero wait a frame, as exec reads it.
        /// </summary>
        public IEnumerator<float> delay(int frames) {
            for (int i = 0; i < frames; i++)
                yield return 0.0f;
        }

        /// <summary>
        /// A shot from the winner's gun: after the wait, a spark at the winner's right hand and the
        /// hit on the loser's waist.
        /// </summary>
        public void shotHit(int loserIdx, int winnerIdx, float wait) {
            Chara l = getChar(loserIdx);
            Chara w = getChar(winnerIdx);
            if (w != null && w.charModel != null) {
                EffectPlayer shot = createEffectPlayer();
                // Both effects start after the same wait; the spark lasts 0.3 and the hit 0.5 in
                // the units EffectPlayer.Play uses.
                shot.Play("Effects/Prefabs/PAR_BlastHitA", wait, 0.3f);
                shot.BoneName = "WPN_R";
                shot.Model = w.charModel;
                shot.Sticky = false;
                shot.OffsetOnBone = Vector3.zero;
            }
            if (l != null && l.charModel != null) {
                EffectPlayer hit = createEffectPlayer();
                hit.Play("Effects/Prefabs/PAR_MissleHitA", wait, 0.5f);
                hit.BoneName = "Waist";
                hit.Model = l.charModel;
                hit.Sticky = false;
                hit.OffsetOnBone = Vector3.zero;
            }
        }

        public Chara winner() {
            return getChar(getWinnerIndex());
        }

        public Chara loser() {
            return getChar(getLoserIndex());
        }

        public void equipWinner(Message choise) {
            Chara ch = getChar(getWinnerIndex());
            if (ch != null) ch.equip(choise);
        }

        public void playCameraMotion(string mot) {
            // Clears any earlier reversal by resetting the camera base to no rotation.
            NMHBehaviour.loadAndPlayAnimation(parent.camobj, mot);
            parent.cambase.transform.rotation = Quaternion.identity;
        }

        public void playCameraMotionReverse(string mot) {
            NMHBehaviour.loadAndPlayAnimation(parent.camobj, mot);
            // Turns the camera base 180 degrees around the vertical axis, which views the same
            // motion from the opposite side.
            parent.cambase.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        }

        public bool isReverseCamera(Reversable rev) {
            // True only when the player lost and the caller marked the shot as reversible.
            return parent.currentCondition.playerLost && rev == Reversable.REV_OK;
        }

        /// <summary>
        /// Calls every generator once with this Env to build the enumerators. A null subs list
        /// leaves an empty Env, and a generator that returns null leaves a null slot that exec
        /// skips.
        /// </summary>
        public void execInit(List<MotionEvent> subs) {
            init();
            if(subs == null) return;

            int len = subs.Count;
            enums = new IEnumerator<float>[len];
            times = new float[len];
            int idx = 0;

            foreach(MotionEvent sb in subs) {
                IEnumerable<float> e = sb(this);;

                if(e != null) 
                    enums[idx] = e.GetEnumerator();
                times[idx] = 0.0f;
                idx++;
            }
        }


        /// <summary>
        /// An event advances only when its wait has run out, and its yielded value becomes the new
        /// wait. Example at 60 frames per second: after a yield of 0.5 the slot holds 0.5 − 0.0167
        /// ≈ 0.483 and the event stays idle for about 30 frames. After a yield of 0 the wait goes
        /// negative at once, so the event steps every frame. Children run after this Env's own
        /// events.
        /// </summary>
        public void exec(float tick)  //execute all en,umerator, and execute all children
        {
            for(int i=0,max=enums.Length;i<max;i++) {
                IEnumerator<float> e = enums[i];
                float curr = times[i];
                
                if(e != null && curr <= 0 && e.MoveNext()) {
                    curr = e.Current;
                }

                // Counts down even after the enumerator has finished, which is harmless because
                // MoveNext then keeps returning false.
                curr -= Time.deltaTime;
                times[i] = curr;
            }

            foreach(Env env in children) {
                env.exec(tick);
            }
        }
    }

    [Serializable]
    public class PlaySetData
    {
        /// <summary>
        /// Holds only the style and choice given to the constructor; sides, HP and power stay at
        /// their defaults.
        /// </summary>
        private PlayCondition condition = new PlayCondition();
        protected PlayGuard _guard;
        protected string _name;
        protected string _specname;
        public PlayBodyGenerator bodyGenerator;

        public PlaySetData(string setname, Style style, Message choise) {
            _name = setname;
            condition.style = style;
            condition.choise = choise;
        }

        public PlayCondition Condition {
            get { return condition;}
        }

        public int match(PlayCondition cond) {
            int matchval = condition.match(cond);

            // A guard turns the score into an exclusion (-1) or a bonus of one point for passing,
            // so guarded sets win ties over unguarded ones.
            if(_guard != null) 
                return _guard(cond) ? matchval + 1 : -1;
            return matchval;
        }

        /// <summary>
        /// Throws when no generator is set or it returns null, so a bad table entry fails loudly at
        /// start time.
        /// </summary>
        public List<MotionEvent> body() {
            if (bodyGenerator != null) {
                List<MotionEvent> s = bodyGenerator();
                if (s == null)
                    throw new Exception("bodyGenerator() returns null");
                return s;
            } else {
                throw new Exception("PlaySetData error: " + condition);
            }
        }

        public PlayGuard guard {
            get { return _guard; }
            set { _guard = value; }
        }

        public string name {
            get { return _name; }
        }

        public string specname {
            get { return _specname; }
            set { _specname = value; }
        }
    }

    public PlayCondition CurrentCondition
    {
        get {return currentCondition;}
    }

    private Boo.Lang.Hash motionTable = new Boo.Lang.Hash();
    protected Dictionary<string, List<MotionEvent>> _motions = new Dictionary<string, List<MotionEvent>>();

    protected Env  env;
    protected List<PlaySetData> playSetData = new List<PlaySetData>();
    /// <summary>
    /// Counts the sets of the table last built: initTable sets it to 0 and each registered set adds
    /// one.
    /// </summary>
    protected static int animSetSerialNo = 0;

    protected List<string> mPlaySetNames = new List<string>();

    public List<string> playSetNames
    {
        get {return mPlaySetNames;}
        set {mPlaySetNames = value;}
    }

    public NMHPVPMotionsBase() {
        env = new Env(this);
    }

    public override void initTableSub() { }

    /// <summary>
    /// Clears every table before initTableSub, so subclasses re-register their sets from scratch
    /// each time the characters are loaded.
    /// </summary>
    public void initTable() {
        motions.Clear();
        playSetData.Clear();
        playSetNames.Clear();
        animSetSerialNo = 0;
        initTableSub();
    }

    public void initMain() {
        // Nine zero wear indices and one model table path serve both players.
        int[] defaultWears = new int[9];
        string pmpl = @"Assets_3d/Model/Character/chrPLCM001";
        initMain(pmpl, defaultWears,
                 pmpl, defaultWears);
    }

    public void initMain(string p1ModelTablePath, int[] p1Wears,
                         string p2ModelTablePath, int[] p2Wears) {
        CharModelTable p1mdlTbl = CharModelTable.Load(p1ModelTablePath);
        CharModelTable p2mdlTbl = CharModelTable.Load(p2ModelTablePath);
        initMain(p1mdlTbl, p1Wears,
                 p2mdlTbl, p2Wears);
    }

    /// <summary>
    /// Reloads the table and both avatars, then looks up the camera objects by scene name and lifts
    /// the camera base to the default height of 0.2.
    /// </summary>
    public void initMain(SysaTra.APIRespAvatart p1avtr, SysaTra.APIRespEquipment[] p1eq,
                         SysaTra.APIRespAvatart p2avtr, SysaTra.APIRespEquipment[] p2eq) {
        initTable();
        chars[0].load(p1avtr, p1eq);
        chars[1].load(p2avtr, p2eq);
        
        cambase = GameObject.Find("CameraBase");
        camobj = GameObject.Find("Camera");
        camanim = camobj.GetComponent<Animation>();

        float DefaultYPos = 0.2f;
        Vector3 p = cambase.transform.localPosition;
        p.y = DefaultYPos;
        cambase.transform.localPosition = p;
    }


    public void initMain(CharModelTable p1ModelTable, int[] p1Wears,
                         CharModelTable p2ModelTable, int[] p2Wears) {
        initTable();
        chars[0].load(p1ModelTable, p1Wears);
        chars[1].load(p2ModelTable, p2Wears);

        // Unlike the avatar overload, this leaves the camera base position unchanged.
        cambase = GameObject.Find("CameraBase");
        camobj = GameObject.Find("Camera");
        camanim = camobj.GetComponent<Animation>();
    }
    

    public void disableAndUnequipAll() {
        disableAllChar();
        unequipAll();
    }

    public void testLoadWeapons(Side side, string[] model_paths) {
        Chara cha = getChar((int)side);
        if(cha != null) cha.testLoadWeapons(model_paths);
    }

    public void unequipAll() {
        foreach (Chara ch in chars) {
            // Uses chars directly, so every one of the eight slots is unequipped.
            ch.unequip();
        }
    }

    public void prepareEquipmentModel(Side side, Message choise, string model_path) {
        Chara cha = getChar((int)side);
        if(cha != null) cha.prepareEquipmentModel(choise, model_path);
    }

    /// <summary>
    /// Loads the default characters, then preloads three weapons for each side so that equip uses
    /// the preloaded path.
    /// </summary>
    public override void StartSub () {
        // n/h/s/p 用
        initMain();
        string[] p1MdlPathes = {
            "Assets_3d/Model/Weapon/Weapon_PLC/OBJ2004_n",
            "Assets_3d/Model/Weapon/Weapon_PLC/OBJ1004_s",
            "Assets_3d/Model/Weapon/Weapon_PLC/OBJ3004_n"
        };
        string[] p2MdlPathes = {
            "Assets_3d/Model/Weapon/Weapon_PLC/OBJ2004_n",
            "Assets_3d/Model/Weapon/Weapon_PLC/OBJ1004_s",
            "Assets_3d/Model/Weapon/Weapon_PLC/OBJ3004_n"
        };
        testLoadWeapons(Side.PLAYER, p1MdlPathes);
        testLoadWeapons(Side.ENEMY, p2MdlPathes);
    }

    // 公開するのにvirtualで辛いので今はオーバーライド
    public override void Start () { 
        StartSub();
    }
    
    /// <summary>
    /// Starts a set by its position in registration order and leaves currentCondition as it is.
    /// </summary>
    public void StartPlaySet(int index) {
        disableAllChar();
        if (0 <= index && index < playSetData.Count) {
            PlaySetData data = playSetData[index];
            List<MotionEvent> matchedPlaySet = data.body();
            env.execInit(matchedPlaySet);
        }
    }
    
    /// <summary>
    /// Matches on specname rather than name, and for a matching set builds a fresh condition with
    /// only the winner side taken from wid.
    /// </summary>
    public void StartPlaySet(string setname, int wid)
    {
        disableAllChar();
        foreach(PlaySetData data in playSetData) {
            if(data.specname == setname) {
                currentCondition = new PlayCondition();
                currentCondition.setWinnerSide((Side)wid);
                List<MotionEvent> matchedPlaySet = data.body();
                env.execInit(matchedPlaySet);
            }
        }
    }

    public void StartMotion(string motname) {
        disableAllChar();

        // Takes the motion list and the character animation of the same name and plays them on the
        // first character.
        List<MotionEvent> matchedPlaySet = motions[motname];
        Chara p1 = getChar(0);

        if(matchedPlaySet != null && p1 != null) {
            env.execInit(matchedPlaySet);
            p1.enable();
            p1.playAnimation(motname, false);
        }
    }

    public void StartPlaySet(
                             Style       style, 
                             Message     choise,
                             Side        winnerSide,
                             bool        playerLost
                             ) 
    {
        // A new condition also clears combo and the other play fields, then the side and result
        // flags are applied.
        currentCondition = new PlayCondition(style, choise);
        currentCondition.playerLost = playerLost;
        currentCondition.setWinnerSide(winnerSide);

        StartPlaySet();
    }

    /// <summary>
    /// Chooses the set with the highest match score. The comparison is strict, so the earliest
    /// registered set wins a tie, and since maxMatch starts at -1 guarded-out sets are never chosen
    /// while a score of 0 still can be. If nothing qualifies, the current Env keeps running.
    /// </summary>
    public void StartPlaySet() {
        PlaySetData matchedPlayData = null;
        int maxMatch = -1;

        foreach(PlaySetData dat in playSetData) {
            int matchVal = dat.match(currentCondition);
            if(maxMatch < matchVal) {
                matchedPlayData = dat;
                maxMatch = matchVal;
            }
        }

        if(matchedPlayData != null) {
            List<MotionEvent> matchedPlaySet = matchedPlayData.body();
            env.execInit(matchedPlaySet);
        }
    }

    /// <summary>
    /// Destroys effects and child environments first, then hides characters and removes weapons.
    /// </summary>
    public void EndPlaySet() {
        env.destroy();
        disableAllChar();
        unequipAll();
    }

    public bool isCameraPlaying() {
        return camanim.isPlaying;
    }

    public void Update() {
        // The single per-frame driver: every event in the current set and its child motions
        // advances only here.
        env.exec(Time.deltaTime);
    }
}
