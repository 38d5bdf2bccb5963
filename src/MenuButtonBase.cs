/*
 * Holds two components. MenuButtonBase forwards a button press to handler names set in the
 * inspector, sending them up the object hierarchy. MissionSelect builds the mission list for the
 * current area. Awake picks a tutorial mode and grabs the view; Start reads the world, round and
 * area indices from CurrentMissionData, hooks the marker button and loads missions from the
 * server, a stub or a bundled asset. onMissionListGet chooses the focused mission, adds a boss
 * slot when needed and fills one view row per mission. The selection handlers write missionNo back
 * to CurrentMissionData and change scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;

[Serializable]
public class MenuButtonBase : MonoBehaviour {
    public string callWhenPressed;
    
    public string callAfterPressed;
    
    public MenuButtonBase() {
    }
    
    public virtual void Start() {
    }
    
    public virtual void Update() {
    }
    
    /// <summary>
    /// Fires only on the press-down edge, not on release. DontRequireReceiver means no error is
    /// raised when no ancestor handles the message.
    /// </summary>
    public virtual void OnPress(bool isPress) {
        if (isPress && !string.IsNullOrEmpty(callWhenPressed)) {
            SendMessageUpwards(callWhenPressed, SendMessageOptions.DontRequireReceiver);
        }
    }
    
    /// <summary>
    /// Sends the second configured message. An empty name sends nothing.
    /// </summary>
    public virtual void AfterPressed() {
        if (!string.IsNullOrEmpty(callAfterPressed)) {
            SendMessageUpwards(callAfterPressed, SendMessageOptions.DontRequireReceiver);
        }
    }
}

[Serializable]
public class MissionSelect : NMHBehaviour {
    /// <summary>
    /// Tutorial steps this screen can script; NONE means normal mission selection.
    /// </summary>
    [Serializable]
    public enum TutoMode : int {
        NONE = 0,
        MISSION = 1,
        BOSS = 2,
    }
    
    /// <summary>
    /// Set to 9 by the constructor.
    /// </summary>
    protected int MISSION_NUM_MAX;
    
    protected CurrentMissionData curMission;
    
    protected int worldNo;
    
    protected int roundNo;
    
    protected int areaNo;
    
    protected int areaID;
    
    /// <summary>
    /// Index of the focused mission; -1 means none chosen yet.
    /// </summary>
    protected int selectMissionNo;
    
    protected int numOfMission;
    
    protected bool isBoss;
    
    private TutoMode tutorialMode;
    
    /// <summary>
    /// Index of the extra boss slot appended after the regular missions; stays -1 when the area has
    /// no boss.
    /// </summary>
    protected int bossMissionNo;
    
    protected MissionSelectView view;
    
    /// <summary>
    /// Cached single master loaded lazily by getMissionMaster during tutorials.
    /// </summary>
    private MissionMaster tutorialMissionMaster;
    
    public MissionSelect() {
        MISSION_NUM_MAX = 9;
        selectMissionNo = -1;
        tutorialMode = TutoMode.NONE;
        bossMissionNo = -1;
    }
    
    private bool isTutorial {
        get {
            return tutorialMode != TutoMode.NONE;
        }
    }
    
    /// <summary>
    /// Both tutorial branches below "gousei7" set MISSION, so any tutorial state other than BOSS
    /// yields MISSION.
    /// </summary>
    public override void Awake() {
        view = gameObject.GetComponent<MissionSelectView>();
        tutorialMode = TutoMode.NONE;
        if (TutorialBase.IsInTutorial()) {
            if (TutorialBase.IsPassed("gousei7")) {
                tutorialMode = TutoMode.BOSS;
            } else {
                if (TutorialBase.IsPassed("mis3")) {
                    tutorialMode = TutoMode.MISSION;
                } else {
                    tutorialMode = TutoMode.MISSION;
                }
            }
        }
    }
    
    public virtual GameObject findGameObject(string path) {
        GameObject go = GameObject.Find(path);
        if (go == null) {
            throw new Exception(new StringBuilder("no object named '").Append(path).Append("'").ToString());
        }
        return go;
    }
    
    /// <summary>
    /// Any failure while reading the current indices is swallowed. Fields not yet reached keep
    /// their prior values (zero or false), and the screen still loads.
    /// </summary>
    public override void Start() {
        curMission = CurrentMissionData.Instance();
        try {
            worldNo = curMission.getWorldNo();
            roundNo = curMission.getRoundNo();
            areaNo = curMission.getAreaNo();
            areaID = curMission.areaID;
            CurrentMissionData.AreaData data = curMission.getAreaData(worldNo, areaNo);
            isBoss = data.is_boss;
        } catch (Exception) {
        }
        // BOSS mode forces a boss slot even if the stored area data says otherwise.
        if (tutorialMode == TutoMode.BOSS) {
            isBoss = true;
        }
        GameObject go = findGameObject("Marker/button1");
        // The marker button confirms whatever mission the view currently has selected; see
        // onTouchArea.
        go.GetComponent<UIMessageSender>().SetHandler(new UIMessageSender.MessageHandler(onTouchArea));
        if (tutorialMode == TutoMode.MISSION) {
            tutorialMissionListGet();
            StartCoroutine(tutorial());
        } else {
            if (tutorialMode == TutoMode.BOSS) {
                tutorialMissionListGet();
                StartCoroutine(tutorialBoss());
            } else {
                missionListGet();
            }
        }
    }
    
    /// <summary>
    /// Parses the bundled "tutorial_mission" JSON through the same success handler as a server
    /// reply.
    /// </summary>
    public virtual void tutorialMissionListGet() {
        UnityEngine.Object textAsset = Resources.Load("tutorial_mission");
        TextAsset txt = textAsset as TextAsset;
        {
            if (!(txt != null)) {
                throw new AssertionFailedException("txt != null");
            }
        }
        onMissionListGetSuccess(new SyretixApiResponse(txt.text));
    }
    
    public virtual void missionListGet() {
        if (WWWManager.Instance().useStub) {
            missionListGetStub();
        } else {
            SystemProgram.GetCommonPanelUI().startNowLoading();
            SyretixMissionListGetApiArgs args = new SyretixMissionListGetApiArgs();
            args.area = areaID;
            SyretixApi.missionListGet(args, onMissionListGetSuccess, onMissionListGetError);
        }
    }
    
    /// <summary>
    /// Stub path: four missions, all with master ID 1, at indices 0 to 3.
    /// </summary>
    public virtual void missionListGetStub() {
        numOfMission = 4;
        {
            int _i_ = 0;
            int _l_ = numOfMission;
            if (_l_ < 0) {
                throw new System.ArgumentOutOfRangeException("max");
            }
            for (; _i_ < _l_; ++_i_) {
                int i = _i_;
                int number = i;
                CurrentMissionData.MissionData data = new CurrentMissionData.MissionData();
                data.id = 1;
                curMission.setMissionData(worldNo, areaNo, number, data);
            }
        }
        onMissionListGet();
    }
    
    /// <summary>
    /// Missions are stored under the current world and area at their master number, not at their
    /// reply order. An empty list throws.
    /// </summary>
    public virtual void onMissionListGetSuccess(SyretixApiResponse response) {
        debugReport("onMissionListGetSuccess");
        SystemProgram.GetCommonPanelUI().endNowLoading();
        if (response.status == 0) {
            JsonValueGetter missionList = new JsonValueGetter(response.result);
            numOfMission = missionList.getInt("num_missions");
            if (numOfMission == 0) {
                throw new Exception("mission not found");
            }
            JsonData missions = missionList.getObject("missions");
            {
                int _i_ = 0;
                int _l_ = missions.Count;
                if (_l_ < 0) {
                    throw new System.ArgumentOutOfRangeException("max");
                }
                for (; _i_ < _l_; ++_i_) {
                    int i = _i_;
                    JsonValueGetter mission = new JsonValueGetter(missions[i]);
                    CurrentMissionData.MissionData data = new CurrentMissionData.MissionData();
                    data.updateWithJson(mission);
                    MissionMaster master = getMissionMaster(data.id);
                    uint number = master.number;
                    curMission.setMissionData(worldNo, areaNo, ((int)(number)), data);
                }
            }
        } else {
            PopupBoard.CommunicationError(((SyretixApiResponse.Status)(response.status)), "my_room");
        }
        onMissionListGet();
    }
    
    public virtual void onMissionListGetError(OsaError error_) {
        debugReport("OnError");
        SystemProgram.GetCommonPanelUI().endNowLoading();
        PopupBoard.CommunicationError(error_, "my_room");
    }
    
    /// <summary>
    /// Chooses the focus and builds the view. With a boss, numOfMission grows by one, and the boss
    /// index and focus both become the new last index. For example, 4 missions give 5 slots, with
    /// boss and focus at index 4. Because the focus is then no longer -1, the scan below leaves it
    /// on the boss.
    /// </summary>
    public virtual void onMissionListGet() {
        selectMissionNo = -1;
        if (isBoss) {
            numOfMission = ((int)(checked(numOfMission + 1)));
            bossMissionNo = ((int)(checked(numOfMission - 1)));
            selectMissionNo = ((int)(checked(numOfMission - 1)));
        }
        {
            // Without a boss, focus goes to the first mission whose progress is not 100. For
            // example, progresses 100, 100, 40 focus index 2. If every mission is at 100, the
            // fallback below focuses the last one.
            int _j_ = 0;
            int _l_ = numOfMission;
            if (_l_ < 0) {
                throw new System.ArgumentOutOfRangeException("max");
            }
            while (_j_ < _l_) {
                int i = _j_;
                ++_j_;
                if (selectMissionNo == -1 && curMission.getMissionData(worldNo, areaNo, i).progress != 100) {
                    selectMissionNo = i;
                }
            }
        }
        if (selectMissionNo == -1) {
            selectMissionNo = ((int)(checked(numOfMission - 1)));
        }
        setFocus(selectMissionNo);
        if (view != null) {
            view.initArea(areaNo);
            CurrentMissionData.AreaData area_area = curMission.getAreaData(worldNo, areaNo);
            AreaMaster areaMaster = MasterDB.getAreaMaster(checked((uint)(area_area.id)));
            if (isTutorial) {
                view.AreaName = "チュートリアルエリア";
            } else {
                if (areaMaster != null) {
                    view.AreaName = areaMaster.name;
                }
            }
            // The boss slot has no mission data, so only the regular missions get rows here; the
            // boss is added separately after the loop.
            int numView = numOfMission;
            if (isBoss) {
                numView = ((int)(checked(numView - 1)));
            }
            {
                int _k_ = 0;
                int _m_ = numView;
                if (_m_ < 0) {
                    throw new System.ArgumentOutOfRangeException("max");
                }
                while (_k_ < _m_) {
                    int i = _k_;
                    ++_k_;
                    CurrentMissionData.MissionData data = curMission.getMissionData(worldNo, areaNo, i);
                    string id;
                    if (isTutorial) {
                        id = "0-0-0";
                    } else {
                        // One-based "area-round-mission" label. For example, areaNo 1, roundNo 0,
                        // i 2 gives "2-1-3".
                        id = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(((int)(checked(areaNo + 1))), "-"), ((int)(checked(roundNo + 1)))), "-"), ((int)(checked(i + 1))));
                    }
                    string percentage = RuntimeServices.op_Addition(data.progress, "%");
                    // Progress is a percentage, so only exactly 100 maps to 1.0 and counts as
                    // cleared. The completion badge needs both a clear and item_complete.
                    float percentageValue = data.progress / 100f;
                    bool canClear = percentageValue == 1;
                    bool completion = data.item_complete;
                    MissionMaster master = getMissionMaster(data.id);
                    WindowChild element = view.addMission(i.ToString(), onSelectMission);
                    element.Title = id;
                    // Tutorial rows show fixed placeholder stats instead of master values.
                    if (isTutorial) {
                        element.setBodyText(0, string.Empty);
                        element.setBodyText(1, "-1");
                        element.setBodyText(2, "0");
                        element.setBodyText(3, "1");
                        element.setBodyText(4, "1");
                        element.setBodyText(5, "0");
                        element.setBodyText(6, "チュートリアル");
                        element.setPercentageSliderValue(0, "0%");
                        if (canClear) {
                            element.EnableClear();
                        }
                        if (canClear) {
                            if (completion) {
                                element.EnableCompletion();
                            }
                        }
                    } else {
                        element.setBodyText(0, MasterDBUtil.GetMasterTextJa(((int)(master.description_tmid))));
                        element.setBodyText(1, master.need_action.ToString());
                        element.setBodyText(2, master.exp.ToString());
                        element.setBodyText(3, master.income_min.ToString());
                        element.setBodyText(4, master.income_max.ToString());
                        element.setBodyText(5, master.ranking_point.ToString());
                        element.setBodyText(6, MasterDBUtil.GetMasterTextJa(((int)(master.title_tmid))));
                        element.setPercentageSliderValue(percentageValue, percentage);
                        if (canClear) {
                            element.EnableClear();
                        }
                        if (canClear) {
                            if (completion) {
                                element.EnableCompletion();
                            }
                        }
                    }
                    // Three possible drops per mission, paired by position with the three
                    // "obtained" flags.
                    uint[] itemIDs = new uint[] {master.item1_drop1, master.item1_drop2, master.item1_drop3};
                    bool[] item_gets = new bool[] {data.item1_get, data.item2_get, data.item3_get};
                    int otherIconSpritesCounter = 0;
                    {
                        int _n_ = 0;
                        int _p_ = ((System.Array)(itemIDs)).Length;
                        if (_p_ < 0) {
                            throw new System.ArgumentOutOfRangeException("max");
                        }
                        while (_n_ < _p_) {
                            int z = _n_;
                            ++_n_;
                            uint itemID = itemIDs[RuntimeServices.NormalizeArrayIndex(itemIDs, z)];
                            // Zero IDs are skipped without using an icon slot. Every non-zero drop
                            // advances the slot counter even when not obtained, so each icon stays
                            // in a fixed position and only obtained items get a thumbnail.
                            if (((int)(itemID)) <= 0) {
                                continue;
                            }
                            UISprite sp = element.getOtherIconSprite(otherIconSpritesCounter);
                            EquipMaster equipMaster = MasterDB.getEquipMaster(itemID);
                            if (sp != null && equipMaster != null && item_gets[RuntimeServices.NormalizeArrayIndex(item_gets, z)]) {
                                sp.SetSpriteImage(equipMaster.thumb);
                                sp.ShiftZ(-10);
                            }
                            otherIconSpritesCounter = ((int)(checked(otherIconSpritesCounter + 1)));
                        }
                    }
                    // The treasure icon uses the next free slot after the drops. Which treasure is
                    // shown depends on the avatar's job; only jobs 0 to 2 are handled, and any
                    // other value throws a MatchError.
                    int heroImageID = -1;
                    UserData user = UserData.Instance();
                    int job = user.avatar.job;
                    int style = job;
                    switch (style) {
                        case 0: {
                            heroImageID = ((int)(master.treasure_hero1));
                            break;
                        }
                        case 1: {
                            heroImageID = ((int)(master.treasure_hero2));
                            break;
                        }
                        case 2: {
                            heroImageID = ((int)(master.treasure_hero3));
                            break;
                        }
                        default: {
                            throw new Boo.Lang.PatternMatching.MatchError(new System.Text.StringBuilder("`style` failed to match `").Append(style).Append("`").ToString());
                        }
                    }
                    UISprite tous = element.getOtherIconSprite(otherIconSpritesCounter);
                    if (heroImageID >= 0 && tous != null) {
                        CollectionMaster collectionMaster = MasterDB.getCollectionMaster(checked((uint)(heroImageID)));
                        // The treasure thumbnail appears only once it has been collected.
                        if (collectionMaster != null && data.treasure_get) {
                            tous.SetSpriteImage(collectionMaster.thumb);
                            tous.ShiftZ(-10);
                            tous.gameObject.SetLocalScale(1, 1, 0);
                        }
                    }
                    view.setMarkerInfo(i, id, percentage);
                }
            }
            if (isBoss) {
                // The boss row gets its own callback and a "BOSS" marker at the appended index.
                view.addBoss(p => onSelectBoss());
                view.setMarkerInfo(bossMissionNo, "BOSS", string.Empty);
            }
            view.setFocus(selectMissionNo);
        }
    }
    
    /// <summary>
    /// The parameter is the row key passed to addMission, i.e. the mission index as text.
    /// </summary>
    public virtual void onSelectMission(object p) {
        curMission.missionNo = int.Parse(p.ToString());
        SoundTable.play_missionSelect();
        SystemProgram.ChangeAlmighty("s_mission_normal_play");
    }
    
    /// <summary>
    /// A selection equal to bossMissionNo routes to the boss flow; any other index starts a normal
    /// mission.
    /// </summary>
    public virtual void onTouchArea(object p) {
        if (view.CurrentSelectMission == bossMissionNo) {
            onSelectBoss();
        } else {
            curMission.missionNo = view.CurrentSelectMission;
            SoundTable.play_missionSelect();
            SystemProgram.ChangeAlmighty("s_mission_normal_play");
        }
    }
    
    /// <summary>
    /// Plays the boss cue and then the general selection cue before entering the boss intro.
    /// </summary>
    public virtual void onSelectBoss() {
        SoundTable.play_bossSelect();
        curMission.missionNo = bossMissionNo;
        SoundTable.play_missionSelect();
        SystemProgram.ChangeAlmighty("boss_intro");
    }
    
    public virtual void OnUIMessage(string param) {
    }
    
    /// <summary>
    /// Only records the index; the view's own focus is set separately in onMissionListGet.
    /// </summary>
    public virtual void setFocus(int focus) {
        selectMissionNo = focus;
    }
    
    public virtual void debugReport(object msg) {
    }
    
    /// <summary>
    /// Waits one second with UI disabled, runs the "mis3-1" script and polls IsBusy every frame
    /// until it ends.
    /// </summary>
    public virtual IEnumerator tutorial() {
        TutorialBase.DisableUI();
        int waitTime = 1;
        if (waitTime > 0) {
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("mis3-1");
        while (TutorialBase.IsBusy()) {
            yield return null;
        }
    }
    
    /// <summary>
    /// Runs the two boss scripts one after the other, then disables the common panel and enters
    /// boss play directly.
    /// </summary>
    public virtual IEnumerator tutorialBoss() {
        TutorialBase.DisableUI();
        int waitTime = 1;
        if (waitTime > 0) {
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("boss3-1");
        while (TutorialBase.IsBusy()) {
            yield return null;
        }
        TutorialBase.Start("boss3-2");
        while (TutorialBase.IsBusy()) {
            yield return null;
        }
        SystemProgram.GetCommonPanelUI().disable();
        SystemProgram.ChangeAlmighty("s_boss_play");
    }
    
    /// <summary>
    /// Keyed on TutorialBase.IsInTutorial() rather than tutorialMode. During a tutorial, one master
    /// is parsed once from a bundled asset and returned for every id. Otherwise the id is looked up
    /// in MasterDB, with a checked cast so a negative id throws.
    /// </summary>
    public virtual MissionMaster getMissionMaster(int id) {
        if (TutorialBase.IsInTutorial()) {
            if (tutorialMissionMaster == null) {
                UnityEngine.Object textAsset = Resources.Load("tutorial_mission_master");
                TextAsset txt = textAsset as TextAsset;
                {
                    if (!(txt != null)) {
                        throw new AssertionFailedException("txt != null");
                    }
                }
                tutorialMissionMaster = new MissionMaster();
                JsonData json = MyJsonMapper.ToObject(txt.text);
                tutorialMissionMaster.load(new JsonValueGetter(json));
            }
            return tutorialMissionMaster;
        } else {
            return MasterDB.getMissionMaster(checked((uint)(id)));
        }
    }
}
