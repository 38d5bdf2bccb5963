/*
 * Lists friend candidates under one tab and lets the player send a friend request to the selected
 * one, with a second button bound to "routineGots". Open registers the tab and both buttons by
 * method name, then calls initAtOpen. invite checks the selection and sends the request. It then
 * waits frame by frame until either callback sets endrequest. On success it shows a confirmation
 * popup whose OK button reloads the list; otherwise it moves to the next screen.
 */
using System;
using LitJson;

[Serializable]
public class ScreenSagasuList : ScreenFriendBase
{
    public	ScreenSagasuList()
    {
    }

    public override void Open()
    {
        addTab("仲間候補", new FriendCandidatesRetriever());
        // The string "invite" matches the name of the coroutine method below.
        setNormalButton("仲間に誘う", "invite");
        set2ndButton("ゴッツ", "routineGots");
        initAtOpen();
        return;
    }

    public System.Collections.IEnumerator invite()
    {
        // A null selection or any object that is not an APIRespPlayerObject gives null here, and
        // no request is sent.
        SysaTra.APIRespPlayerObject person = SelectedData as SysaTra.APIRespPlayerObject;
        if (person == null)
        {
            gotoNextScreen();
            yield break;
        }
        bool gotobattle = false;
        bool endrequest = false;
        bool returnWithError = false;
        SyretixFriendRequestSendApiArgs sendapiargs = new SyretixFriendRequestSendApiArgs();
        // Because the cast is checked, a negative id throws OverflowException here, before the
        // loading indicator is started.
        sendapiargs.friend_id = checked((uint)person.id);
        // Every callback branch ends the indicator: success, nonzero status and transport error.
        SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.friendRequestSend(sendapiargs, delegate(SyretixApiResponse respbody)
        {
            SysaTra.APIRespFriendRequestSend resp = new SysaTra.APIRespFriendRequestSend(respbody.result);
            int status = respbody.status;
            if (status == 0)
            {
                UserData userData = UserData.Instance();
                try
                {
                    // Each of the three updates has its own try, so a missing key or a failed
                    // update does not stop the others or the rest of the callback.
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
            // This is set only after user data and the indicator have been handled, so the waiting
            // loop resumes with that work finished.
            endrequest = true;
        }, delegate(OsaError errcode)
        {
            PopupBoard.CommunicationError(errcode, "my_room");
            endrequest = true;
            returnWithError = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        });
        // The loop polls once per frame and has no timeout; it ends only when a callback runs.
        while (!endrequest)
        {
            yield return null;
        }
        if (gotobattle)
        {
            PopupBoard popup = Flow.openPopupBoard();
            popup.Title = "リクエスト送信";
            popup.Text = person.name + "へ\n仲間リクエストを送りました";
            // reload runs only when OK is pressed, so the list refreshes after the popup is
            // dismissed.
            popup.SetButton(0, "OK", delegate
            {
                reload();
            });
        }
        else
        {
            // This path follows a nonzero status or a transport error, after the error popup has
            // already been opened.
            gotoNextScreen();
        }
    }
}
