/*
 * Fetches one page of weapons from the server, either the current player's list or another user's,
 * and gives it to a list screen through the EquipmentRetrieverBase members. The caller reads
 * titles, calls request with filter, sort and paging values, waits for isDone, then calls getData.
 * Both cases call the same equipList endpoint; the other-user case uses an extended argument
 * object carrying user_id. The success callback stores the parsed list in equipListResponse and
 * sets apiok, and getData always reads its equipOthers field whatever userId holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;
[Serializable]
public class WeaponAllRetriever : EquipmentRetrieverBase
{
    /// <summary>
    /// Converts a title index into an EquipmentType filter and supplies the names that titles
    /// returns.
    /// </summary>
    private WeaponTitle title;
    /// <summary>
    /// Last successfully parsed response; null before the first success, and it keeps the old page
    /// while a new request runs.
    /// </summary>
    private SysaTra.APIRespEquipList equipListResponse;
    /// <summary>
    /// When true, getData keeps only items whose master data has can_send set.
    /// </summary>
    private bool canSendOnly;
    /// <summary>
    /// Negative selects the plain own-list arguments; zero or more adds this value as user_id.
    /// </summary>
    private int userId;
    /// <summary>
    /// False on every new object, so each constructor body runs in full once.
    /// </summary>
    private bool _initialized1;
        /// <summary>
        /// Own list, no can_send filter; unlike the armor retriever it leaves withoutAttack
        /// unchanged.
        /// </summary>
        public WeaponAllRetriever() {
            if (_initialized1) return;
            title = new WeaponTitle();
            userId = -1;
        _initialized1 = true;
        userId = -1;
    }
        public WeaponAllRetriever(bool canSendOnly) {
            if (_initialized1) return;
            title = new WeaponTitle();
            userId = -1;
        _initialized1 = true;
        userId = -1;
        this.canSendOnly = canSendOnly;
    }
        /// <summary>
        /// A non-negative userId switches request to the argument type that carries user_id.
        /// </summary>
        public WeaponAllRetriever(int userId) {
            if (_initialized1) return;
            title = new WeaponTitle();
            this.userId = -1;
        _initialized1 = true;
        this.userId = userId;
    }
        public WeaponAllRetriever(int userId, bool canSendOnly) {
            if (_initialized1) return;
            title = new WeaponTitle();
            this.userId = -1;
        _initialized1 = true;
        this.userId = userId;
        this.canSendOnly = canSendOnly;
    }
    /// <summary>
    /// tabIndex is ignored; every tab gets the same names.
    /// </summary>
    public override string[] titles(int tabIndex) {
        return title.NameList;
    }
    /// <summary>
    /// top is sent as offset and num as limit; clearing apiok and apiend first makes isDone false
    /// until this response parses.
    /// </summary>
    public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num) {
        EquipmentType filter = title.toFilter(titleIndex);
        APIEquipSort sort = indexToSortType(sortIndex);
        this.apiend = false;
        this.apiok = false;
                // Own-list branch; its return means the block after it runs only for userId of
                // zero or more.
                if (userId < 0) {
                    bool m_completed = false;
                    bool m_isResponseError = false;
                    SyretixEquipListApiArgs request = new SyretixEquipListApiArgs();
                    request.limit = num;
                    request.offset = top;
                    request.filter_of = (int)filter;
                    request.sort = (int)sort;
        Action<SyretixApiResponse> successAction = delegate(SyretixApiResponse respbody) {
                    SysaTra.APIRespEquipList res = new SysaTra.APIRespEquipList(respbody.result);
                    int statusCode = respbody.status;
                    SyretixApiResponse.Status status;
                    // Status 0 means success; any other value ends loading and shows the
                    // communication-error popup.
                    if ((int)(status = (SyretixApiResponse.Status)statusCode) == 0) {
                        UserData userData = UserData.Instance();
                        // Each of the three user-data updates sits in its own try, so one missing
                        // key or failing update is dropped silently and the rest, plus the list
                        // parse, still run.
                        try {
                            JsonData playerUpdate = respbody.result["playerUpdate"];
                            if (((object)(playerUpdate)) != null) 
                                userData.updatePlayerUpdate(playerUpdate);
                        } catch (Exception ) {
                        }
                        try {
			                if ("equipList" != "profileGet" && "equipList" != "battleStart" && "equipList" != "battleEnter") {
                            JsonData player = respbody.result["player"];
                                if (((object)(player)) != null) 
                                    userData.updatePlayer(player);
			                }
                        } catch (Exception ) {
                        }
                        try {
                            JsonData userUpdate = respbody.result["userUpdate"];
                            if (((object)(userUpdate)) != null) 
                                userData.updatePlayerUpdate(userUpdate);
                        } catch (Exception ) {
                        }
                        // apiok and apiend become true only if the parse succeeds; an exception is
                        // logged and leaves both false.
                        try {
                            equipListResponse = new SysaTra.APIRespEquipList(respbody.result);
                            apiok = true;
                            apiend = true;
                        }
                        catch (Exception ex) {
                            string msg = RuntimeServices.op_Addition("reqnmhspapi ok_block: ", ex.ToString()).ToString();
                            NetLogger.AppLog(msg, "EquipmentRetriever", 207);
                            Debug.LogError(msg);
                        }
                        // Ends the loading indicator whether or not the parse succeeded.
                        SystemProgram.GetCommonPanelUI().endNowLoading();
                    }
                    else {
                        SystemProgram.GetCommonPanelUI().endNowLoading();
                        m_isResponseError = true;
                        PopupBoard.CommunicationError(status, "my_room");
                    }
                    m_completed = true;
        };
        // Transport failure: shows the popup and ends loading, and apiok stays false.
        Action<OsaError> errorAction = delegate(OsaError errcode) {
            PopupBoard.CommunicationError(errcode, "my_room");
            m_completed = true;
            m_isResponseError = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        };
                    // Started just before the call; each callback path ends it.
                    SystemProgram.GetCommonPanelUI().startNowLoading();
                    SyretixApi.equipList(request, successAction, errorAction);
                    return;
                }
                {
                    bool m_completed = false;
                    bool m_isResponseError = false;
                    // Extended argument object: the same paging, filter and sort fields plus the
                    // target user_id, still sent to the equipList endpoint below.
                    SyretixEquipListApiArgsEx request = new SyretixEquipListApiArgsEx();
                    request.user_id = userId;
                    request.limit = num;
                    request.offset = top;
                    request.filter_of = (int)filter;
                    request.sort = (int)sort;
        Action<SyretixApiResponse> successAction = delegate(SyretixApiResponse respbody) {
                    SysaTra.APIRespEquipList res = new SysaTra.APIRespEquipList(respbody.result);
                    int statusCode = respbody.status;
                    SyretixApiResponse.Status status;
                    if ((int)(status = (SyretixApiResponse.Status)statusCode) == 0) {
                        UserData userData = UserData.Instance();
                        try {
                            JsonData playerUpdate = respbody.result["playerUpdate"];
                            if (((object)(playerUpdate)) != null) 
                                userData.updatePlayerUpdate(playerUpdate);
                        } catch (Exception ) {
                        }
                        try {
			                if ("equipList" != "profileGet" && "equipList" != "battleStart" && "equipList" != "battleEnter") {
                            JsonData player = respbody.result["player"];
                                if (((object)(player)) != null) 
                                    userData.updatePlayer(player);
			                }
                        } catch (Exception ) {
                        }
                        try {
                            JsonData userUpdate = respbody.result["userUpdate"];
                            if (((object)(userUpdate)) != null) 
                                userData.updatePlayerUpdate(userUpdate);
                        } catch (Exception ) {
                        }
                        // Same parse and flag rule as the own-list branch: both flags are set only
                        // when construction does not throw.
                        try {
                            equipListResponse = new SysaTra.APIRespEquipList(respbody.result);
                            apiok = true;
                            apiend = true;
                        }
                        catch (Exception ex) {
                            string msg = RuntimeServices.op_Addition("reqnmhspapi ok_block: ", ex.ToString()).ToString();
                            NetLogger.AppLog(msg, "EquipmentRetriever", 217);
                            Debug.LogError(msg);
                        }
                        SystemProgram.GetCommonPanelUI().endNowLoading();
                    }
                    else {
                        SystemProgram.GetCommonPanelUI().endNowLoading();
                        m_isResponseError = true;
                        PopupBoard.CommunicationError(status, "my_room");
                    }
                    m_completed = true;
        };
        // Same transport-failure handling as the own-list branch; apiok stays false.
        Action<OsaError> errorAction = delegate(OsaError errcode) {
            PopupBoard.CommunicationError(errcode, "my_room");
            m_completed = true;
            m_isResponseError = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        };
                    SystemProgram.GetCommonPanelUI().startNowLoading();
                    SyretixApi.equipList(request, successAction, errorAction);
                }
    }
    /// <summary>
    /// Only apiok is checked, so every error path keeps this false.
    /// </summary>
    public override bool isDone() {
        return apiok;
    }
    /// <summary>
    /// Call only after isDone is true, since equipListResponse is set only by a successful parse;
    /// items come from equipOthers in both request cases.
    /// </summary>
    public override object[] getData() {
        if (canSendOnly) {
        return new List<object>(sendableEquipments((IEnumerable<SysaTra.APIRespEquipment>) equipListResponse.equipOthers)).ToArray();
        }
        return new List<object>(allEquipments((IEnumerable<SysaTra.APIRespEquipment>) equipListResponse.equipOthers)).ToArray();
    }
    /// <summary>
    /// Lazy filter, enumerated once when getData copies it into a List.
    /// </summary>
    private IEnumerable<object> sendableEquipments(IEnumerable<SysaTra.APIRespEquipment> equipments) {
        foreach (SysaTra.APIRespEquipment i in equipments) {
            if (i.master.can_send) yield return i;
        }
    }
    /// <summary>
    /// Passes every item through as object, so both helpers feed the same List&lt;object&gt; copy
    /// in getData.
    /// </summary>
    private IEnumerable<object> allEquipments(IEnumerable<SysaTra.APIRespEquipment> equipments) {
        foreach (SysaTra.APIRespEquipment i in equipments) {
            yield return i;
        }
    }
}
