/*
 * Fetches one page of armor from the server, either the current player's list or another user's,
 * and gives it to a list screen through the EquipmentRetrieverBase members. A caller reads titles
 * for the filter names, calls request with a title index, sort index, offset and page size, waits
 * until isDone returns true, then calls getData. request picks the endpoint from userId: -1, set
 * by the constructors that take no user id, means the player's own list, and any value of zero or
 * more means that user's list. The response callback stores the parsed list in equipListResponse
 * and sets apiok; these are the only state request hands to getData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using LitJson;
using UnityEngine;
[Serializable]
public class ArmorAllRetriever : EquipmentRetrieverBase
{
    /// <summary>
    /// Converts a title index into an EquipmentType filter for the request and supplies the names
    /// that titles returns.
    /// </summary>
    private ArmorTitle title;
    /// <summary>
    /// Last successfully parsed response. It is null until the first success and keeps the previous
    /// page while a new request is in flight.
    /// </summary>
    private SysaTra.APIRespEquipList equipListResponse;
    /// <summary>
    /// When true, getData keeps only items whose master data has can_send set.
    /// </summary>
    private bool canSendOnly;
    /// <summary>
    /// Negative means the player's own list; zero or more sends this id as user_id to the
    /// equipListAll endpoint.
    /// </summary>
    private int userId;
    /// <summary>
    /// False on every new object, so each constructor body runs in full once.
    /// </summary>
    private bool _initialized1;
        /// <summary>
        /// Own list, no can_send filter; this is the only constructor here that sets the inherited
        /// withoutAttack to true.
        /// </summary>
        public ArmorAllRetriever() {
            if (_initialized1) return;
            title = new ArmorTitle();
            userId = -1;
        _initialized1 = true;
        userId = -1;
        withoutAttack = true;
    }
        /// <summary>
        /// Own list, with getData filtered by can_send when the argument is true.
        /// </summary>
        public ArmorAllRetriever(bool canSendOnly) {
            if (_initialized1) return;
            title = new ArmorTitle();
            userId = -1;
        _initialized1 = true;
        userId = -1;
        this.canSendOnly = canSendOnly;
    }
        /// <summary>
        /// A non-negative userId switches request to the other-user endpoint; a negative one keeps
        /// the own-list path.
        /// </summary>
        public ArmorAllRetriever(int userId) {
            if (_initialized1) return;
            title = new ArmorTitle();
            this.userId = -1;
        _initialized1 = true;
        this.userId = userId;
    }
        public ArmorAllRetriever(int userId, bool canSendOnly) {
            if (_initialized1) return;
            title = new ArmorTitle();
            this.userId = -1;
        _initialized1 = true;
        this.userId = userId;
        this.canSendOnly = canSendOnly;
    }
    /// <summary>
    /// tabIndex is ignored, so every tab shows the same names.
    /// </summary>
    public override string[] titles(int tabIndex) {
        return title.NameList;
    }
    /// <summary>
    /// top becomes the offset and num the limit, so top 20 and num 10 send offset 20 and limit 10.
    /// apiok and apiend are cleared first so isDone reports false until this request's response
    /// parses.
    /// </summary>
    public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num) {
        EquipmentType filter = title.toFilter(titleIndex);
        APIEquipSort sort = indexToSortType(sortIndex);
        this.apiend = false;
        this.apiok = false;
                // Own-list branch; it returns after sending, so the block after it runs only for
                // userId of zero or more.
                if (userId < 0) {
                    bool m_completed = false;
                    bool m_isResponseError = false;
                    SyretixEquipListApiArgs request = new SyretixEquipListApiArgs();
                    request.limit = num;
                    request.offset = top;
                    request.filter_of = (int)filter;
                    request.sort = (int)sort;
        // Runs when the call reaches the server; the status in the body decides between the list
        // path and the error popup.
        Action<SyretixApiResponse> successAction = delegate(SyretixApiResponse respbody) {
                    SysaTra.APIRespEquipList res = new SysaTra.APIRespEquipList(respbody.result);
                    int statusCode = respbody.status;
                    SyretixApiResponse.Status status;
                    // Status 0 is success; any other value ends the loading indicator and shows a
                    // communication-error popup.
                    if ((int)(status = (SyretixApiResponse.Status)statusCode) == 0) {
                        UserData userData = UserData.Instance();
                        // Each of the three user-data updates sits in its own try, so a missing
                        // key or a failing update is dropped silently and the later updates and
                        // the list parse still run.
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
                        // apiok and apiend become true only if the parse succeeds; on an exception
                        // the message is logged and both stay false, so isDone never reports this
                        // request as done.
                        try {
                            equipListResponse = new SysaTra.APIRespEquipList(respbody.result);
                            apiok = true;
                            apiend = true;
                        }
                        catch (Exception ex) {
                            string msg = RuntimeServices.op_Addition("reqnmhspapi ok_block: ", ex.ToString()).ToString();
                            NetLogger.AppLog(msg, "EquipmentRetriever", 278);
                            Debug.LogError(msg);
                        }
                        // Ends the loading indicator whether or not the parse above succeeded.
                        SystemProgram.GetCommonPanelUI().endNowLoading();
                    }
                    else {
                        SystemProgram.GetCommonPanelUI().endNowLoading();
                        m_isResponseError = true;
                        PopupBoard.CommunicationError(status, "my_room");
                    }
                    m_completed = true;
        };
        // Runs on a transport-level failure: it shows the popup and ends the loading indicator,
        // and apiok stays false.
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
                    // Other-user request: the same paging, filter and sort fields plus the target
                    // user_id.
                    SyretixEquipListAllApiArgs request = new SyretixEquipListAllApiArgs();
                    request.user_id = userId;
                    request.limit = num;
                    request.offset = top;
                    request.filter_of = (int)filter;
                    request.sort = (int)sort;
        Action<SyretixApiResponse> successAction = delegate(SyretixApiResponse respbody) {
                    SysaTra.APIRespEquipListAll res = new SysaTra.APIRespEquipListAll(respbody.result);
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
			                if ("equipListAll" != "profileGet" && "equipListAll" != "battleStart" && "equipListAll" != "battleEnter") {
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
                        try {
                            // The body is parsed into the same APIRespEquipList type as the
                            // own-list branch, and getData then reads its equipList field for this
                            // case.
                            equipListResponse = new SysaTra.APIRespEquipList(respbody.result);
                            apiok = true;
                            apiend = true;
                        }
                        catch (Exception ex) {
                            string msg = RuntimeServices.op_Addition("reqnmhspapi ok_block: ", ex.ToString()).ToString();
                            NetLogger.AppLog(msg, "EquipmentRetriever", 288);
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
        Action<OsaError> errorAction = delegate(OsaError errcode) {
            PopupBoard.CommunicationError(errcode, "my_room");
            m_completed = true;
            m_isResponseError = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        };
                    SystemProgram.GetCommonPanelUI().startNowLoading();
                    SyretixApi.equipListAll(request, successAction, errorAction);
                }
    }
    /// <summary>
    /// Only apiok is checked, so a non-zero status, a transport error or a parse exception keeps
    /// this false.
    /// </summary>
    public override bool isDone() {
        return apiok;
    }
    /// <summary>
    /// Call only after isDone is true; equipListResponse is set only by a successful parse. With
    /// userId of zero or more it reads equipList, otherwise equipOthers, then applies the can_send
    /// filter if canSendOnly is set.
    /// </summary>
    public override object[] getData() {
        if (userId >= 0) {
        if (canSendOnly) {
        return new List<object>(sendableEquipments((IEnumerable<SysaTra.APIRespEquipment>) equipListResponse.equipList)).ToArray();
        }
        return new List<object>(allEquipments((IEnumerable<SysaTra.APIRespEquipment>) equipListResponse.equipList)).ToArray();
        }
        if (canSendOnly) {
        return new List<object>(sendableEquipments((IEnumerable<SysaTra.APIRespEquipment>) equipListResponse.equipOthers)).ToArray();
        }
        return new List<object>(allEquipments((IEnumerable<SysaTra.APIRespEquipment>) equipListResponse.equipOthers)).ToArray();
    }
    /// <summary>
    /// Lazy filter, enumerated once when the List constructor in getData copies it.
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
