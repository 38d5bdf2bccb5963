/*
 * Lets the player pick one piece of equipment for the slot type chosen on ScreenEquipDetail and
 * saves the change. That screen first calls AppendMode or ChangeTopMode, which store the mode, the
 * type and a copy of its full list in static fields that Open and onSelect read later. onSelect
 * edits the copy, sends all ids with equipDo (or records the item in tutorial data), then returns
 * to the previous screen.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using MobageUnityLib;
using SysaTra;

[Serializable]
public class ScreenEquipDetailSelectItem : ScreenItemSelectBase
{
    [NonSerialized]
    public static string TabName ="選択";

    /// <summary>
    /// These fields are static so the values set by the detail screen before navigation are still
    /// there when Open runs; Close empties the list.
    /// </summary>
    [NonSerialized]
    static OpeMode _mode;

    [NonSerialized]
    static EquipmentType _currentType = EquipmentType.WEAPON_ASSASSIN;

    [NonSerialized]
    static List<APIRespEquipment> _equipAll=new List<APIRespEquipment>();

    /// <summary>
    /// The tutorial uses its own retriever instead of the server-backed one; initAtOpen gets the
    /// name of the onSelect coroutine below.
    /// </summary>
    public override void Open(){
        if (TutorialBase.IsInTutorial()){
            addTab(TabName,new TutorialEqRetriever(_currentType,true));
        }else{
            addTab(TabName,new EquipmentRetriever(_currentType));
        }
        initAtOpen("onSelect");
    }
    /// <summary>
    /// The list is copied item by item, so edits made here do not change the caller's list; it is
    /// emptied first so an older copy is not mixed in.
    /// </summary>
    public static void AppendMode(EquipmentType t, IEnumerable<APIRespEquipment> equipAll){
        _mode = OpeMode.APPEND;
        _currentType = t;
        _equipAll.ClearAndTrim();
        foreach(var e in equipAll){
            _equipAll.Add(e);
        }
    }
    /// <summary>
    /// Differs from AppendMode only in the mode, which makes onSelect replace the main item of the
    /// type instead of adding one.
    /// </summary>
    public static void ChangeTopMode(EquipmentType t, IEnumerable<APIRespEquipment> equipAll){
        _mode = OpeMode.CHANGE_TOP;
        _currentType = t;
        _equipAll.ClearAndTrim();
        foreach(var e in equipAll){
            _equipAll.Add(e);
        }
    }
    public override void Close(){
        _equipAll.ClearAndTrim();
    }

	/// <summary>
	/// The eq3-2 step played here is the one ScreenEquipDetail checks to choose its second
	/// tutorial.
	/// </summary>
	protected override void endOfLoading()
	{
        if(TutorialBase.IsInTutorial()){        
            StartCoroutine(tutorial());
        }
	}

    IEnumerator tutorial(){
        TutorialBase.DisableUI();
        var wait_seconds = 1;
        if(wait_seconds > 0){
            yield return new WaitForSeconds(1);
        }
        TutorialBase.Start("eq3-2");
        while(TutorialBase.IsBusy()){
            yield return null;
        }
    }   
    /// <summary>
    /// A selection that is not an APIRespEquipment skips the edit and goes straight back.
    /// </summary>
    public IEnumerator onSelect(){
        var equip = SelectedData as APIRespEquipment;
        if (equip != null){
            if (_mode == OpeMode.APPEND){
                _equipAll.Add(equip);
            }else{
                // topEquipment finds the current main item of the type; inserting the pick at
                // index 0 makes it first among its type, which is the item ScreenEquipDetail shows
                // in the main slot.
                var top = _equipAll.ToArray().topEquipment( _currentType );
                _equipAll.Remove(top);
                _equipAll.Insert(0,equip);
            }
            if (!TutorialBase.IsInTutorial()){
                // All ids are sent in the list's order, every type included.
                var ids = new List<int>();
                foreach(var e in _equipAll){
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
                            }catch( Exception ex){
                                var msg="reqnmhspapi ok_block: "+ex;
                                NetLogger.AppLog(msg,"ScreenEquipment",391);
                                UnityEngine.Debug.LogError(msg);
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
                while(!request_done){
                    yield return null;
                }
                // goPrevious is reached only on success; after a failure the screen stays open
                // behind the error popup.
                if(!is_ok){
                    yield break;
                }

        
            }else{//tutorial
                // In the tutorial the choice is recorded locally and no request is made.
                TutorialEquipments.DoEquip(equip);
            }
        }
        
        goPrevious();

        yield break;
    }

    [Serializable]
    public enum OpeMode {
        APPEND = 0,
        CHANGE_TOP = 1,
    }
}
