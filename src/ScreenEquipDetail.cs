/*
 * Shows the equipment worn in one slot type, CurrentType, and lets the player change, add, remove
 * or auto-fill it. Open runs main, which loads the player's whole equipment list from the server
 * (or tutorial data) into equipAll and builds the panel through initUI. Buttons either hand
 * equipAll to ScreenEquipDetailSelectItem and move to the "sel" screen, or edit equipAll and send
 * it through equipDo or equipDoAuto, after which main reruns to refetch and redraw (for equipDo
 * only on success). Close passes the final list to ScreenEquipTop.updateAvatar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using MobageUnityLib;
using SysaTra;

[Serializable]
public class ScreenEquipDetail : ScreenBinder {
    public ScreenEquipDetail(){
        equipAll = new List<APIRespEquipment>();
    }
    /// <summary>
    /// Static, so it is shared by all instances and must be set before the screen opens; the
    /// filter, title, cost, requests and select-screen calls here all use it.
    /// </summary>
    [NonSerialized]
    public static EquipmentType CurrentType = EquipmentType.WEAPON_ASSASSIN;
    /// <summary>
    /// Holds the player's equipment of all types, not only CurrentType; initUI filters it per type,
    /// while equipDo sends all of its ids.
    /// </summary>
    private List<APIRespEquipment> equipAll;
    /// <summary>
    /// Kept across reruns of main, so the prefab is looked up only once.
    /// </summary>
    private EquipDetail ui;
    public override void Open(){
        StartCoroutine(main());
    }
    public override void Close(){
        // The avatar gets its array before the list is emptied; in the other order ToArray would
        // return an empty array.
        ScreenEquipTop.updateAvatar( equipAll.ToArray() );
        equipAll.ClearAndTrim();
    }
    private IEnumerator main(){
        var cui=SystemProgram.GetCommonPanelUI();
        cui.startNowLoading();
        // Emptied first because main reruns after each edit; without this the refetched items
        // would be appended to the old ones and show twice.
        equipAll.ClearAndTrim();
        if(!TutorialBase.IsInTutorial()){
            var is_finish_rsreq = false;
            var is_error = false;
            var reqparam = new SyretixEquipListApiArgs(){
                limit=0,
                offset=0
            };
            // The callbacks only set flags and fill equipAll; the loop below polls is_finish_rsreq
            // once per frame, so the coroutine resumes only after one of them has run.
            SyretixApi.equipList(
                reqparam,
                respbody=>{
                    var reqarg = (SyretixEquipListApiArgs)reqparam;
                    var jobj = new APIRespEquipList(respbody.result);
                    var _code_status = respbody.status;
                    switch((SyretixApiResponse.Status)_code_status){
                    case SyretixApiResponse.Status.OK:
                        var userData = UserData.Instance();
                        // Each player-data key is merged in its own try block, so a missing or
                        // unreadable key is ignored without stopping the others.
                        try{var _local1 = respbody.result["playerUpdate"]; if(_local1!=null) userData.updatePlayerUpdate(_local1);}catch(Exception ez){}
                        try{var _local2 = respbody.result["player"];       if(_local2!=null) userData.updatePlayer(_local2);}catch(Exception ez){}
                        try{var _local3 = respbody.result["userUpdate"];   if(_local3!=null) userData.updatePlayerUpdate(_local3);}catch(Exception ez){}
                        try{
                            foreach( var e in jobj.equipList){
                                equipAll.Add(e);
                            }
                        }catch( Exception e){
                            var msg="reqnmhspapi ok_block: "+e;
                            NetLogger.AppLog(msg,"ScreenEquipment",180);
                            Debug.LogError(msg);
                        }
                        break;
                    default:
                        is_error=true;
                        PopupBoard.CommunicationError((SyretixApiResponse.Status)_code_status,"my_room");
                        break;
                    }
                    is_finish_rsreq = true;
                },

                errcode=>{
                    PopupBoard.CommunicationError( errcode,"my_room");
                    is_finish_rsreq=true;is_error = true;
                }
            );
            while(!is_finish_rsreq){
                yield return null;
            }


            // Also reached after a failed request, since errors add nothing to equipAll; the
            // loading indicator is ended and the panel is not built.
            if (equipAll.Count<=0){
                cui.endNowLoading();
                yield break;
            }

        }else{
            foreach (var item in TutorialEquipments.GetEquips()){
                equipAll.Add(item);
            }
        }
        
        if(ui == null){
            var prefab = Flow.loadResource("UI/item_and_equipment/EquipDetail");
            ui = prefab.GetComponent<EquipDetail>();
            if(ui == null){
                throw new Boo.Lang.Runtime.AssertionFailedException("ui != null");
            }
        }
        initUI();
        cui.endNowLoading();
        
        // eq3-2 is the step the select screen plays after loading, so once it has passed the
        // player is back from selecting and tutorial2's later steps run; before that, tutorial
        // plays eq3-1.
        if(TutorialBase.IsInTutorial()){
            if(TutorialBase.IsPassed("eq3-2")){
                StartCoroutine(tutorial2());
            }else{
                StartCoroutine(tutorial());
            }
        }
        
    }
    IEnumerator tutorial(){
        TutorialBase.DisableUI();
        var wait_seconds = 1;
        if(wait_seconds > 0){
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("eq3-1");
        while(TutorialBase.IsBusy()){
            yield return null;
        }
    }
    
    /// <summary>
    /// Each step waits until TutorialBase is no longer busy before the next starts, so steps never
    /// overlap; the last one leads to my_room through ChangeAlmighty.
    /// </summary>
    IEnumerator tutorial2(){
        TutorialBase.DisableUI();
        var wait_seconds = 1;
        if(wait_seconds > 0){
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("eq4");
        while(TutorialBase.IsBusy()){
            yield return null;
        }
        
        TutorialBase.Start("eq4-0");
        while(TutorialBase.IsBusy()){
            yield return null;
        }
        TutorialBase.Start("eq4-1");
        while(TutorialBase.IsBusy()){
            yield return null;
        }
        
        var temp2=new List<string> {"mod-eq4-2","mod-eq4-3","mod-eq4-4","mod-eq4-5","mod-eq4-6"};
        for (int i=0;i<temp2.Count ;i++ ){
            TutorialBase.Start(temp2[i]);
            while(TutorialBase.IsBusy()){
                yield return null;
            }
        }

        TutorialBase.Start("eq5");
        while(TutorialBase.IsBusy()){
            yield return null;
        }
        
        SystemProgram.ChangeAlmighty("my_room");
    }

    
    /// <summary>
    /// The first item of CurrentType goes in the main slot, later ones become sub entries with a
    /// remove button, and an add entry appears while fewer than five match. Three matches give the
    /// main slot, two sub entries and the add entry; five give four sub entries and no add entry.
    /// </summary>
    private void initUI(){
        if(ui.Title != null){
            ui.Title.text = CurrentType.ReadableString();
        }
        if(ui.Subtitle != null){
            var cost = equipAll.ToArray().totalCost(CurrentType);
            ui.Subtitle.text = "Cost: "+cost;
        }
        ui.AutoButton.set( _=>{
            StartCoroutine(autoEquip());
        });
        ui.UnequipAllButton.set ( _=>{
            removeEquipmentAll();
        });
        var multiple = new List<APIRespEquipment>();
        foreach(var e in equipAll){
            // item_type is a string, so the enum's integer value is turned into text to match;
            // order within equipAll decides which match is first.
            if (e.item_type == ((int)CurrentType).ToString()){
                multiple.Add(e);
            }
        }
        var temp=multiple.ToArray();
        // If no item of this type is worn, the main slot is left as it was, and the sub list below
        // is still rebuilt with its add entry.
        if(temp.Length>0){
            UIItemUtil.setItem(ui.MainSlot, temp[0]);
            ui.MainSlot.setButton(0,"変更",_=>{
                // The whole list, not only the filtered items, is handed over, because the select
                // screen sends it back as the full equip request.
                ScreenEquipDetailSelectItem.ChangeTopMode(CurrentType, equipAll);
                gotoSpecifiedScreen("sel");
            });
        }
        
        var window = ui.SubWindow;
        window.removeChildren();
        for (int i = 1 ;i<temp.Length ;i++ ){
            var equip=temp[i];
            var subChild = window.newChild(WindowChild.CType.EQUIP);            
            UIItemUtil.setItem(subChild,equip);
            subChild.setButton(0,"削除",equip,(object o)=>{
                var equip_=o as APIRespEquipment;
                if(equip_==null){
                    return;
                }else{
                    removeEquipment(equip_);
                }
            });
        }
        // Five counts the main slot: four matches show three sub entries plus the add entry.
        if(temp.Length <5){
            var subChild = window.newChild(WindowChild.CType.BLANK);
            subChild.BodyText = "装備を追加してください";
            subChild.setButton(0, "追加", _=>{
                addEquipment();
            });
        }
        
    }

    /// <summary>
    /// The item is removed locally first; the panel is redrawn only if equipDo succeeds.
    /// </summary>
    private void removeEquipment( APIRespEquipment e){
        equipAll.Remove(e);
        StartCoroutine(equipDo());
    }
    /// <summary>
    /// Keeps the first item of CurrentType, the main slot, and removes the rest: with four matches,
    /// three are removed. Other types stay in equipAll and are still sent.
    /// </summary>
    private void removeEquipmentAll(){
        var multiple = new List<APIRespEquipment>();
        foreach(var e in equipAll){
            if (e.item_type == ((int)CurrentType).ToString()){
                multiple.Add(e);
            }
        }
        var temp=multiple.ToArray();
        for(int i=1;i<temp.Length;i++){
            equipAll.Remove(temp[i]);
        }
        StartCoroutine(equipDo());
    }
    
    /// <summary>
    /// Requests auto-equip for CurrentType's position only, passes the returned list to the avatar,
    /// then reruns main whether or not the request succeeded.
    /// </summary>
    private IEnumerator autoEquip(){

        var request_done=false;
        var request_error=false;
        APIRespEquipment[] temp_equipAll=null;
        var requsetparam = new SyretixEquipDoAutoApiArgs();

        var ts = new List<int>() {(int)CurrentType};
        requsetparam.position_list = ts;
		SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.equipDoAuto(
            requsetparam,
            respbody=>{
                var reqarg = (SyretixEquipDoAutoApiArgs)requsetparam;
                var jobj = new APIRespEquipDoAuto(respbody.result);
                var _code_status = respbody.status;
                switch((SyretixApiResponse.Status)_code_status){
                case SyretixApiResponse.Status.OK:
                    var userData = UserData.Instance();
                    try{var _local1 = respbody.result["playerUpdate"]; if(_local1!=null) userData.updatePlayerUpdate(_local1);}catch(Exception ez){}
                    try{var _local2 = respbody.result["player"];       if(_local2!=null) userData.updatePlayer(_local2);}catch(Exception ez){}
                    try{var _local3 = respbody.result["userUpdate"];   if(_local3!=null) userData.updatePlayerUpdate(_local3);}catch(Exception ez){}
                    try{
                        temp_equipAll = jobj.equipList;
                    }catch( Exception e){
                        var msg="reqnmhspapi ok_block: "+e;
                        NetLogger.AppLog(msg,"ScreenEquipment",289);
                        Debug.LogError(msg);
                    }
					SystemProgram.GetCommonPanelUI().endNowLoading();
                    break;
                default:
                    SystemProgram.GetCommonPanelUI().endNowLoading();
                    request_error=true;
                    PopupBoard.CommunicationError((SyretixApiResponse.Status)_code_status,"my_room");
                    break;
                }
                request_done = true;
            },

            errcode=>{
                PopupBoard.CommunicationError( errcode,"my_room");
                request_done=true;request_error = true;
                SystemProgram.GetCommonPanelUI().endNowLoading();
            }
        );
        while(!request_done){
            yield return null;
        }
        ScreenEquipTop.updateAvatar(temp_equipAll);
        StartCoroutine(main());
    }
    private IEnumerator equipDo(){
        var ids=new List<int>();
        foreach(var e in equipAll){
            ids.Add(e.id);
        }
        var request_done=false;
        var request_error=false;
        var is_ok=false;
        
        var requsetparam = new SyretixEquipDoApiArgs();
        var equip_main = ids;
        requsetparam.equip_main = equip_main;
        SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.equipDo(
            requsetparam,
            respbody=>{
                var reqarg = (SyretixEquipDoApiArgs)requsetparam;
                var jobj = new APIRespEquipDo(respbody.result);
                var _code_status = respbody.status;
                switch((SyretixApiResponse.Status)_code_status){
                case SyretixApiResponse.Status.OK:
                    var userData = UserData.Instance();
                    try{var _local1 = respbody.result["playerUpdate"]; if(_local1!=null) userData.updatePlayerUpdate(_local1);}catch(Exception ez){}
                    try{var _local2 = respbody.result["player"];       if(_local2!=null) userData.updatePlayer(_local2);}catch(Exception ez){}
                    try{var _local3 = respbody.result["userUpdate"];   if(_local3!=null) userData.updatePlayerUpdate(_local3);}catch(Exception ez){}
                    try{
                        is_ok = true;
                    }catch( Exception e){
                        var msg="reqnmhspapi ok_block: "+e;
                        NetLogger.AppLog(msg,"ScreenEquipment",309);
                        Debug.LogError(msg);
                    }
                    SystemProgram.GetCommonPanelUI().endNowLoading();
                    break;
                default:
                    SystemProgram.GetCommonPanelUI().endNowLoading();
                    request_error=true;
                    PopupBoard.CommunicationError((SyretixApiResponse.Status)_code_status,"$$@");
                    break;
                }
                request_done = true;
            },

            errcode=>{
                PopupBoard.CommunicationError( errcode,"$$@");
                request_done=true;request_error = true;
                SystemProgram.GetCommonPanelUI().endNowLoading();
            }
        );
        // Only is_ok, set in the OK branch, lets main rerun; after a failure the coroutine ends
        // once the error popup is shown.
        while(!request_done){
            yield return null;
        }
        if(!is_ok){
            yield break;
        }
        StartCoroutine(main());
    }

    /// <summary>
    /// The select screen adds the chosen item and sends the request itself, so nothing is changed
    /// here.
    /// </summary>
    private void addEquipment(){
        ScreenEquipDetailSelectItem.AppendMode(CurrentType, equipAll);
        gotoSpecifiedScreen("sel");
    }
}
