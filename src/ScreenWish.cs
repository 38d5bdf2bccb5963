/*
 * Builds the wish list screen: Open starts a coroutine that loads the list window, fetches the
 * user's wanted items from the server, and then fills the window. isReady becomes true only after
 * that fetch ends, whether or not it succeeded. Picking a slot hands the list and slot to a
 * separate wish-selection screen; removing an entry runs a coroutine and then rebuilds the window.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;

[Serializable]
public class ScreenWish : ScreenBinder
{
    bool isReady;
    public override bool IsReady() { return isReady; }

    WishWindow ui;

    SysaTra.APIRespWantItem[] wants;

    public override void Open()
    {
        StartCoroutine(main());
    }

    IEnumerator main()
    {
        // Throws if the prefab or its WishWindow component is missing, so setupUI can use ui
        // without null checks.
        GameObject go = Flow.loadResource("UI/WishList");
        if (go == null) throw new Boo.Lang.Runtime.AssertionFailedException("go != null");
        ui = go.GetComponent<WishWindow>();
        if (ui == null) throw new Boo.Lang.Runtime.AssertionFailedException("ui != null");

        UserData userData = UserData.Instance();

        // ロードフェーズ
        {
            // Yielding null waits one frame on each pass of the polling loop below.
            object waits = null;
            bool apiRequestFinished=false;
            bool isError=false;

            SyretixLogListGetApiArgs param = new SyretixLogListGetApiArgs {user_id=userData.mId};
            var resp = new System.Action<SyretixApiResponse>((respbody) =>{
                var args = param;
                var resultdata = new SysaTra.APIRespLogListGet(respbody.result);

                int status = respbody.status;
                var apistatus=(SyretixApiResponse.Status)status;

                if(status==0){
                    // API成功
                    try{
                        userData = UserData.Instance();

                        try {
                            JsonData pup_jd = respbody.result["playerUpdate"];
                            if( pup_jd != null ) {
                                userData.updatePlayerUpdate(pup_jd);
                            }
                        } catch (Exception) {}

                        try{
                            JsonData mypl_jd = respbody.result["player"];
                            if( mypl_jd != null ) {
                                userData.updatePlayer(mypl_jd);
                            }
                        } catch (Exception) {}

                        try {
                            JsonData upup_jd = respbody.result["userUpdate"];
                            if( upup_jd != null ) {
                                userData.updatePlayerUpdate(upup_jd);
                            }
                        } catch (Exception) {}

                        // Only a handled status 0 reply sets wants; on failure it keeps its
                        // earlier value, which is null on the first open.
                        wants = resultdata.wants;

                    }catch(Exception ex){
                        string msg = "reqnmhspapi ok_block: "+ex.ToString();
                        NetLogger.AppLog(msg, "ScreenWish");
                        Debug.LogError(msg);
                    }
                }else{
                    // 処理失敗
                    isError=true;
                    // 失敗表示
                    PopupBoard.CommunicationError(apistatus, "my_room");
                }

                // 続行許可
                apiRequestFinished=true;
            });

            // 通信エラー時のエラー表示
            System.Action<OsaError> error = (errcode) =>
            {
                PopupBoard.CommunicationError(errcode, "my_room");

                apiRequestFinished=true;
                isError=true;
            };
            SyretixApi.logListGet(param, resp, error);

            while(apiRequestFinished==false)yield return waits;
        }

        // 表示開始
        setupUI();
        // Set even after a failed request, so the screen opens with whatever wants holds.
        isReady = true;
    }

    void setupUI()
    {
        // Inside these callbacks, wants and index are the values the window passes in; this wants
        // hides the field of the same name.
        ui.setupWishWindow(wants, 
            (wants, index) => {
                // 追加選択へ
                CurrentUIData uiData = CurrentUIData.Instance();
                // The chosen list and slot go into CurrentUIData, where the "select_wish" screen
                // can read them after the switch.
                uiData.CurrentSelectingWishes = wants;
                uiData.CurrentSelectingWishSlot = index;
                SystemProgram.ChangeAlmighty("select_wish");
            },
            (wants, index) => {
                // 項目を消す
                Action<SysaTra.APIRespWantItem[], int> onComplete =
                    (items, i) => {
                    // Runs after the removal coroutine calls back, rebuilding the window with the
                    // current wants field.
                    setupUI();	// Reload the UI
                    };
                StartCoroutine( WishWindow.removeWish(wants, index, onComplete) );
            },
            () => {
            }
        );

        ui.Subtitle = string.Empty;
    }
}
