/*
 * Drives the world map screen: six area buttons, a PvP button and a separate tutorial area slot.
 * Awake picks a tutorial mode from tutorial progress, and Start caches and hides the scene objects
 * before loading the world list from the server, a stub or the bundled "tutorial_world" asset.
 * Each load ends in onWorldListGet, which stores the current world in CurrentMissionData and then
 * loads that world's area list the same three ways. In tutorial modes it also starts a scripted
 * coroutine. Outside tutorials, onAreaListGet reveals the unlocked areas. OnUIMessage turns a
 * button message into an area index and a scene change.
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
public class MapArea : NMHBehaviour {
    /// <summary>
    /// Which scripted tutorial step this map shows; NONE means the normal map.
    /// </summary>
    [Serializable]
    public enum TutoMode : int {
        NONE = 0,
        MISSION = 1,
        PVP_2ND = 2,
        BOSS = 3,
    }
    
    private CurrentMissionData curMission;
    
    private int worldNo;
    
    private int worldID;
    
    private int worldProgress;
    
    private GameObject[] areaList;
    
    private GameObject[] attentionList;
    
    private GameObject pvp;
    
    private GameObject tutorialArea;
    
    private GameObject tutorialAttention;
    
    private NMHLabel tutorialAreaLabel;
    
    private TutoMode tutorialMode;
    
    public MapArea() {
        tutorialMode = TutoMode.NONE;
    }
    
    public virtual GameObject findGameObject(string path) {
        GameObject go = GameObject.Find(path);
        if (go == null) {
            throw new Exception(new StringBuilder("no object named '").Append(path).Append("'").ToString());
        }
        return go;
    }
    
    /// <summary>
    /// Checks the later tutorial step first, so a player past both "gousei7" and "eq7" gets BOSS
    /// rather than PVP_2ND.
    /// </summary>
    public override void Awake() {
        if (TutorialBase.IsInTutorial()) {
            if (TutorialBase.IsPassed("gousei7")) {
                tutorialMode = TutoMode.BOSS;
            } else {
                if (TutorialBase.IsPassed("eq7")) {
                    tutorialMode = TutoMode.PVP_2ND;
                } else {
                    tutorialMode = TutoMode.MISSION;
                }
            }
        }
    }
    
    /// <summary>
    /// Must run after Awake, because the branch at the end depends on tutorialMode. Every area and
    /// its "current_area" marker starts hidden; onAreaListGet or a tutorial coroutine reveals them
    /// later.
    /// </summary>
    public override void Start() {
        curMission = CurrentMissionData.Instance();
        int maxArea = 6;
        areaList = new GameObject[maxArea];
        attentionList = new GameObject[maxArea];
        {
            int _j_ = 0;
            int _l_ = ((System.Array)(areaList)).Length;
            if (_l_ < 0) {
                throw new System.ArgumentOutOfRangeException("max");
            }
            while (_j_ < _l_) {
                int i = _j_;
                ++_j_;
                // Scene objects are one-based ("map_area/area1" to "area6") while the arrays are
                // zero-based.
                string route = RuntimeServices.op_Addition("map_area/area", ((int)(checked(i + 1))));
                GameObject area = findGameObject(route);
                GameObject attention = findGameObject(RuntimeServices.op_Addition(route, "/current_area"));
                areaList[RuntimeServices.NormalizeArrayIndex(areaList, i)] = area;
                attentionList[RuntimeServices.NormalizeArrayIndex(attentionList, i)] = attention;
                if (area == null) {
                    throw new Exception(new StringBuilder("null:").Append(i).ToString());
                }
                if (attention == null) {
                    throw new Exception(new StringBuilder("null:").Append(i).ToString());
                }
                area.SetActiveRecursively(false);
                attention.SetActiveRecursively(false);
            }
        }
        pvp = findGameObject("map_area/area_pvp");
        pvp.SetActiveRecursively(false);
        tutorialArea = findGameObject("map_area/area0");
        tutorialAttention = findGameObject("map_area/area0/current_area");
        tutorialAreaLabel = findGameObject("map_area/area0/AreaNumber").GetComponent<NMHLabel>();
        tutorialArea.SetActiveRecursively(false);
        // The PvP button is re-enabled only in PVP_2ND and in the normal map.
        if (tutorialMode == TutoMode.MISSION) {
            tutorialWorldListGet();
        } else {
            if (tutorialMode == TutoMode.PVP_2ND) {
                tutorialWorldListGet();
                pvp.SetActiveRecursively(true);
            } else {
                if (tutorialMode == TutoMode.BOSS) {
                    tutorialWorldListGet();
                } else {
                    worldListGet();
                    pvp.SetActiveRecursively(true);
                }
            }
        }
    }
    
    /// <summary>
    /// The loading indicator is started only on the server path; it is ended in
    /// onAreaListGetSuccess or in one of the error callbacks.
    /// </summary>
    public virtual void worldListGet() {
        if (WWWManager.Instance().useStub) {
            worldListGetStub();
        } else {
            SystemProgram.GetCommonPanelUI().startNowLoading();
            SyretixWorldListGetApiArgs args = new SyretixWorldListGetApiArgs();
            SyretixApi.worldListGet(args, onWorldListGetSuccess, onWorldListGetError);
        }
    }
    
    /// <summary>
    /// Feeds a bundled JSON text through the same success handler as a server reply, so tutorial
    /// and live data share one parse path.
    /// </summary>
    public virtual void tutorialWorldListGet() {
        UnityEngine.Object textAsset = Resources.Load("tutorial_world");
        TextAsset txt = textAsset as TextAsset;
        {
            if (!(txt != null)) {
                throw new AssertionFailedException("txt != null");
            }
        }
        onWorldListGetSuccess(new SyretixApiResponse(txt.text));
    }
    
    /// <summary>
    /// Stub path: a single world with ID 1 at slot 0 and zero progress, skipping the area list
    /// request's world parse.
    /// </summary>
    public virtual void worldListGetStub() {
        worldNo = 0;
        worldID = 1;
        worldProgress = 0;
        CurrentMissionData.WorldData data = new CurrentMissionData.WorldData();
        data.id = worldID;
        curMission.setWorldData(worldNo, data);
        onWorldListGet();
    }
    
    /// <summary>
    /// The last world in the list is taken as current. For example, num_worlds 3 gives
    /// worldProgress and worldNo 2. The loading indicator is left running here on success.
    /// </summary>
    public virtual void onWorldListGetSuccess(SyretixApiResponse response) {
        debugReport("onWorldListGetSuccess");
        if (response.status == 0) {
            JsonValueGetter worldList = new JsonValueGetter(response.result);
            int num_worlds = worldList.getInt("num_worlds");
            if (num_worlds == 0) {
                throw new Exception("world not found");
            }
            worldProgress = ((int)(checked(num_worlds - 1)));
            worldNo = worldProgress;
            worldID = MasterDBUtil.FindWorldMasterID(worldNo);
            JsonData worlds = worldList.getObject("worlds");
            {
                int _i_ = 0;
                int _l_ = worlds.Count;
                if (_l_ < 0) {
                    throw new System.ArgumentOutOfRangeException("max");
                }
                for (; _i_ < _l_; ++_i_) {
                    int i = _i_;
                    JsonValueGetter world = new JsonValueGetter(worlds[i]);
                    CurrentMissionData.WorldData data = new CurrentMissionData.WorldData();
                    data.updateWithJson(world);
                    WorldMaster master = MasterDB.getWorldMaster(checked((uint)(data.id)));
                    uint number = master.number;
                    // Each world is stored at the slot given by its master number, not at its
                    // position in the reply.
                    curMission.setWorldData(((int)(number)), data);
                }
            }
        } else {
            SystemProgram.GetCommonPanelUI().endNowLoading();
            PopupBoard.CommunicationError(((SyretixApiResponse.Status)(response.status)), "my_room");
            return;
        }
        onWorldListGet();
    }
    
    public virtual void onWorldListGetError(OsaError error_) {
        debugReport("OnError");
        SystemProgram.GetCommonPanelUI().endNowLoading();
        PopupBoard.CommunicationError(error_, "my_room");
    }
    
    /// <summary>
    /// Publishes the chosen world before any area list is loaded, so the area handlers store data
    /// under the same worldNo.
    /// </summary>
    public virtual void onWorldListGet() {
        curMission.worldNo = worldNo;
        curMission.worldProgress = worldProgress;
        debugReport(new StringBuilder("worldNo=").Append(worldNo).Append(",worldsID=").Append(worldID).Append(",worldProgress=").Append(worldProgress).ToString());
        TutoMode mode = tutorialMode;
        switch (mode) {
            // The tutorial area data is loaded synchronously before the coroutine starts, so the
            // script runs with area data already stored.
            case TutoMode.MISSION: {
                tutorialAreaListGet();
                StartCoroutine(tutorial());
                break;
            }
            case TutoMode.PVP_2ND: {
                tutorialAreaListGet();
                StartCoroutine(tutorialAfterEquip());
                break;
            }
            case TutoMode.BOSS: {
                tutorialAreaListGet();
                StartCoroutine(tutorialToBoss());
                break;
            }
            default: {
                areaListGet();
                break;
            }
        }
    }
    
    /// <summary>
    /// Only in BOSS mode is is_boss written into the bundled JSON result, before it is parsed into
    /// area data.
    /// </summary>
    public virtual void tutorialAreaListGet() {
        UnityEngine.Object textAsset = Resources.Load("tutorial_area");
        TextAsset txt = textAsset as TextAsset;
        {
            if (!(txt != null)) {
                throw new AssertionFailedException("txt != null");
            }
        }
        SyretixApiResponse response = new SyretixApiResponse(txt.text);
        if (tutorialMode == TutoMode.BOSS) {
            response.result["is_boss"] = true;
        }
        onAreaListGetSuccess(response);
    }
    
    public virtual void areaListGet() {
        if (WWWManager.Instance().useStub) {
            areaListGetStub();
        } else {
            SyretixAreaListGetApiArgs args = new SyretixAreaListGetApiArgs();
            args.world = worldID;
            SyretixApi.areaListGet(args, onAreaListGetSuccess, onAreaListGetError);
        }
    }
    
    /// <summary>
    /// Stub path: six identical areas (ID 1, progress 0, boss) at indices 0 to 5 of the current
    /// world.
    /// </summary>
    public virtual void areaListGetStub() {
        int maxArea = 6;
        {
            int _i_ = 0;
            int _l_ = maxArea;
            if (_l_ < 0) {
                throw new System.ArgumentOutOfRangeException("max");
            }
            for (; _i_ < _l_; ++_i_) {
                int i = _i_;
                int id = 1;
                int progress = 0;
                bool is_boss = true;
                CurrentMissionData.AreaData data = new CurrentMissionData.AreaData();
                data.id = id;
                data.progress = progress;
                data.is_boss = is_boss;
                data.round_id = 0;
                curMission.setAreaData(worldNo, i, data);
            }
        }
        onAreaListGet();
    }
    
    public virtual void onAreaListGetSuccess(SyretixApiResponse response) {
        debugReport("onAreaListGetSuccess");
        SystemProgram.GetCommonPanelUI().endNowLoading();
        if (response.status == 0) {
            JsonValueGetter areaList = new JsonValueGetter(response.result);
            int num_areas = areaList.getInt("num_areas");
            debugReport(RuntimeServices.op_Addition("num_areas=", num_areas));
            JsonData areas = areaList.getObject("areas");
            {
                int _i_ = 0;
                int _l_ = areas.Count;
                if (_l_ < 0) {
                    throw new System.ArgumentOutOfRangeException("max");
                }
                for (; _i_ < _l_; ++_i_) {
                    int i = _i_;
                    JsonValueGetter area = new JsonValueGetter(areas[i]);
                    CurrentMissionData.AreaData data = new CurrentMissionData.AreaData();
                    data.updateWithJson(area);
                    // Like worlds, each area is placed at its master number rather than its reply
                    // order.
                    AreaMaster master = MasterDB.getAreaMaster(checked((uint)(data.id)));
                    uint number = master.number;
                    curMission.setAreaData(worldNo, ((int)(number)), data);
                }
            }
        } else {
            PopupBoard.CommunicationError(((SyretixApiResponse.Status)(response.status)), "my_room");
            return;
        }
        // This runs only when the status is 0.
        onAreaListGet();
    }
    
    public virtual void onAreaListGetError(OsaError error_) {
        debugReport("OnError");
        SystemProgram.GetCommonPanelUI().endNowLoading();
        PopupBoard.CommunicationError(error_, "my_room");
    }
    
    /// <summary>
    /// Reveals areas 0 to progress-1 of the current world. SetActiveRecursively(true) also shows
    /// each area's "current_area" child, so the loop hides that marker on every revealed area
    /// except the last. For example, progress 3 shows areas 1 to 3 with the marker only on area 3.
    /// In tutorial modes it returns first and leaves the map hidden.
    /// </summary>
    public virtual void onAreaListGet() {
        int num_areas = curMission.getWorldData(worldNo).progress;
        int stopTipNumber = ((int)(checked(num_areas - 1)));
        if (tutorialMode != TutoMode.NONE) {
            return;
        }
        {
            int _j_ = 0;
            int _l_ = num_areas;
            if (_l_ < 0) {
                throw new System.ArgumentOutOfRangeException("max");
            }
            while (_j_ < _l_) {
                int i = _j_;
                ++_j_;
                GameObject area = areaList[RuntimeServices.NormalizeArrayIndex(areaList, i)];
                if (area != null) {
                    area.SetActiveRecursively(true);
                    if (i != stopTipNumber) {
                        GameObject attention2 = attentionList[RuntimeServices.NormalizeArrayIndex(attentionList, i)];
                        attention2.SetActiveRecursively(false);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// The button name's ending selects the action. A name ending in "pvp" jumps to PvP selection.
    /// Otherwise only the last character is read as the area number, so "area3" gives num_area 3
    /// and areaNo 2, and "0" is rejected as out of bounds. In tutorial modes no parsing happens and
    /// areaNo becomes 0.
    /// </summary>
    public virtual void OnUIMessage(string param) {
        int num_area = 1;
        if (tutorialMode == TutoMode.NONE) {
            if (param.Substring(((int)(checked(param.Length - 3)))) == "pvp") {
                SystemProgram.ChangeAlmighty("pvp_select");
                return;
            }
            try {
                num_area = System.Convert.ToInt32(param.Substring(((int)(checked(param.Length - 1)))));
            } catch (Exception) {
                throw new Exception(new StringBuilder("invalid int32 format: param=").Append(param).ToString());
            }
            if (num_area < 1) {
                throw new Exception(new StringBuilder("out of bounds").Append(num_area).ToString());
            }
        }
        SoundTable.play_areaSelect();
        CurrentMissionData instance = CurrentMissionData.Instance();
        instance.areaNo = ((int)(checked(num_area - 1)));
        string next = "mission_select";
        // In PVP_2ND the scene change is left to tutorialAfterEquip, which moves to the PvP fight
        // once its script ends.
        if (tutorialMode != TutoMode.PVP_2ND) {
            SystemProgram.ChangeAlmighty(next);
        }
    }
    
    public virtual void debugReport(object msg) {
    }
    
    /// <summary>
    /// The tutorial coroutines share one pattern: show the tutorial area, disable UI, wait one
    /// second, start a named script and poll IsBusy every frame until it finishes.
    /// </summary>
    public virtual IEnumerator tutorial() {
        tutorialArea.SetActiveRecursively(true);
        TutorialBase.DisableUI();
        int waitTime = 1;
        if (waitTime > 0) {
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("mis3");
        while (TutorialBase.IsBusy()) {
            yield return null;
        }
    }
    
    /// <summary>
    /// Hides the tutorial area's marker, and after the script ends it switches straight to the PvP
    /// fight scene.
    /// </summary>
    public virtual IEnumerator tutorialAfterEquip() {
        tutorialArea.SetActiveRecursively(true);
        tutorialAttention.SetActiveRecursively(false);
        TutorialBase.DisableUI();
        int waitTime = 1;
        if (waitTime > 0) {
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("eq8");
        while (TutorialBase.IsBusy()) {
            yield return null;
        }
        SystemProgram.ChangeAlmighty("s_pvp_fight");
    }
    
    /// <summary>
    /// Relabels the tutorial area as the boss before the script runs.
    /// </summary>
    public virtual IEnumerator tutorialToBoss() {
        tutorialArea.SetActiveRecursively(true);
        tutorialAreaLabel.text = "BOSS";
        TutorialBase.DisableUI();
        int waitTime = 1;
        if (waitTime > 0) {
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("boss3");
        while (TutorialBase.IsBusy()) {
            yield return null;
        }
    }
}
