/*
 * Lists the friend requests the player has sent and lets them withdraw the selected one; a second
 * button is bound to "routineGots". getGotsRoutinePersonID is overridden to supply the selected
 * player's id. cancel checks the selection, sends the delete request and waits frame by frame for
 * a callback. It then shows a confirmation popup that reloads on OK, or reloads at once when the
 * request failed. Unlike the candidate list, this screen stays open and refreshes after both
 * outcomes.
 */
using System;
using LitJson;

[Serializable]
public class ScreenShinseichuList : ScreenFriendBase
{
    public	ScreenShinseichuList()
    {
    }

    public override void Open()
    {
        addTab("申請中", new FriendMyRequestRetriever());
        setNormalButton("取り下げ", "cancel");
        set2ndButton("ゴッツ", "routineGots");
        initAtOpen();
        return;
    }

    /// <summary>
    /// Returns the selected player's id, or 0 when the selection is null or not an
    /// APIRespPlayerObject.
    /// </summary>
    protected override int getGotsRoutinePersonID()
    {
        SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
        if (person == null)
        {
            return 0;
        }
        return person.id;
    }

    public System.Collections.IEnumerator cancel()
    {
        // Without a usable player selection, the screen moves on and no request is sent.
        SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
        if (person == null)
        {
            gotoNextScreen();
            yield break;
        }
        bool gotobattle = false;
        bool endrequest = false;
        bool returnWithError = false;
        SyretixFriendRequestDeleteApiArgs deleteax = new SyretixFriendRequestDeleteApiArgs();
        // The checked cast throws OverflowException for a negative id, before the loading
        // indicator is started.
        deleteax.friend_id = checked((uint)person.id);
        SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.friendRequestDelete(deleteax, delegate(SyretixApiResponse respbody)
        {
            SysaTra.APIRespFriendRequestDelete resp = new SysaTra.APIRespFriendRequestDelete(respbody.result);
            int status = respbody.status;
            if (status == 0)
            {
                UserData userData = UserData.Instance();
                try
                {
                    // Each of the three updates is wrapped separately, so one missing key or
                    // failed update does not skip the rest.
                    JsonData playerUpdate = respbody.result["playerUpdate"];
                    if (playerUpdate != null)
                    {
                        userData.updatePlayerUpdate(playerUpdate);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    JsonData player = respbody.result["player"];
                    if (player != null)
                    {
                        userData.updatePlayer(player);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    JsonData userUpdate = respbody.result["userUpdate"];
                    if (userUpdate != null)
                    {
                        userData.updatePlayerUpdate(userUpdate);
                    }
                }
                catch (Exception)
                {
                }
                gotobattle = true;
                SystemProgram.GetCommonPanelUI().endNowLoading();
            }
            else
            {
                SystemProgram.GetCommonPanelUI().endNowLoading();
                returnWithError = true;
                PopupBoard.CommunicationError((SyretixApiResponse.Status)status, "my_room");
            }
            // Both the success and the status-error paths set this last, after the indicator has
            // been ended.
            endrequest = true;
        }, delegate(OsaError errcode)
        {
            PopupBoard.CommunicationError(errcode, "my_room");
            endrequest = true;
            returnWithError = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        });
        // The loop yields one frame at a time until a callback sets endrequest; there is no
        // timeout.
        while (!endrequest)
        {
            yield return null;
        }
        if (gotobattle)
        {
            PopupBoard popup = Flow.openPopupBoard();
            popup.Title = "リクエスト取り下げ";
            popup.Text = person.name + "への\n申請を取り下げました。";
            // The list refreshes only after OK is pressed, so the withdrawn request disappears
            // once the popup closes.
            popup.SetButton(0, "OK", delegate
            {
                reload();
            });
        }
        else
        {
            // After a nonzero status or a transport error, the list is reloaded instead of
            // leaving, so the screen shows the server's current requests.
            reload();
        }
    }
}
