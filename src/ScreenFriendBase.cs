/*
 * Adds friend actions to the item-select list, where SelectedData holds the chosen player: opening
 * that player's room, sending a present and sending a buddy request. requestAsBuddy keeps its
 * progress in a BuddyRequestState that it shares with the small handler classes. It shows the
 * loading panel, calls SyretixApi.friendRequestSend with an ok callback and an error callback, and
 * polls each frame until a callback sets finished. The button handlers then reload, go back or
 * jump to nextScreen, depending on stayHere.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using MobageNative;

[System.Serializable]
public class ScreenFriendBase : ScreenItemSelectBase
{
    public ScreenFriendBase()
    {
    }

    public override void initAtOpen()
    {
        base.setUserIconButton("gotoOthersRoom");
        base.initAtOpen();
        return;
    }

    public IEnumerator gotoOthersRoom()
    {
        yield return null;
        SysaTra.APIRespPlayerObject person = base.SelectedData as SysaTra.APIRespPlayerObject;
        if (person != null) {
            CurrentUIData cui = CurrentUIData.Instance();
            cui.setLastSelectedFriend(person);
            base.gotoSpecifiedScreen("icon_touched");
        }
        else {
            base.goHome();
        }
        yield break;
    }

    protected override int getGotsRoutinePersonID()
    {
        // Returns the selected player's id, or 0 when the selection is not a player object.
        ScreenFriendBase screenFriendBase = this;
        SysaTra.APIRespPlayerObject aPIRespPlayerObject = screenFriendBase.SelectedData as SysaTra.APIRespPlayerObject;
        return (aPIRespPlayerObject == null ? 0 : aPIRespPlayerObject.id);
    }

    public IEnumerator presentRoutine()
    {
        ScreenFriendBase screenFriendBase = this;
        SysaTra.APIRespPlayerObject aPIRespPlayerObject = screenFriendBase.SelectedData as SysaTra.APIRespPlayerObject;
        if (aPIRespPlayerObject != null)
        {
            CurrentUIData currentUIData = CurrentUIData.Instance();
            currentUIData.setLastSelectedFriend(aPIRespPlayerObject);
            screenFriendBase.gotoSpecifiedScreen("present");
        }
        else
        {
            base.reload();
        }
        return null;
    }

    public IEnumerator requestAsBuddy(SysaTra.APIRespPlayerObject person, string nextScreen, bool stayHere)
    {
        ScreenFriendBase.BuddyRequestState state = new ScreenFriendBase.BuddyRequestState();
        state.person = person;
        state.nextScreen = nextScreen;
        state.stayHere = stayHere;
        if (state.person != null) {
            state.succeeded = false;
            state.finished = false;
            state.failed = false;
            SyretixFriendRequestSendApiArgs args = new SyretixFriendRequestSendApiArgs();
            // A checked cast throws OverflowException for a negative id instead of wrapping it to
            // a large unsigned value.
            args.friend_id = checked((uint)state.person.id);
            state.args = args;
            System.Action<SyretixApiResponse> ok_block = new System.Action<SyretixApiResponse>(new ScreenFriendBase.RequestOkHandler(this, state).Invoke);
            System.Action<OsaError> err_block = new System.Action<OsaError>(new ScreenFriendBase.RequestErrorHandler(state).Invoke);
            SystemProgram.GetCommonPanelUI().startNowLoading();
            SyretixApi.friendRequestSend(state.args, ok_block, err_block);
            // Polls once per frame until a callback sets finished.
            while (!state.finished) {
                yield return null;
            }
            // Only success opens a popup here; failures have already put up their own message from
            // inside the callbacks.
            if (state.succeeded) {
                PopupBoard pop = base.Flow.openPopupBoard();
                pop.Title = "リクエスト送信";
                pop.Text = RuntimeServices.op_Addition(state.person.name, "へ\n仲間リクエストを送りました");
                pop.SetButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(new ScreenFriendBase.RequestSentButtonHandler(this, state).Invoke));
            }
        }
        else {
            base.gotoScreen(state.nextScreen);
        }
        yield break;
    }

    [Serializable]
    internal class BuddyRequestState
    {
        internal bool succeeded;
        internal bool finished;
        internal bool failed;
        internal SyretixFriendRequestSendApiArgs args;
        internal SysaTra.APIRespPlayerObject person;
        internal string nextScreen;
        internal bool stayHere;
        public BuddyRequestState()
        {
        }

    }

    [Serializable]
    internal class RequestResultButtonHandler
    {
        internal ScreenFriendBase.BuddyRequestState state;
        internal ScreenFriendBase screen;
        public RequestResultButtonHandler(ScreenFriendBase.BuddyRequestState state, ScreenFriendBase screen)
        {
            this.state = state;
            this.screen = screen;
        }

        public void Invoke()
        {
            if (this.state.stayHere) {
                this.screen.goPrevious();
            }
            else {
                this.screen.gotoScreen(this.state.nextScreen);
            }
        }
    }

    [Serializable]
    internal class RequestOkHandler
    {
        internal ScreenFriendBase screen;
        internal ScreenFriendBase.BuddyRequestState state;
        public RequestOkHandler(ScreenFriendBase screen, ScreenFriendBase.BuddyRequestState state)
        {
            this.screen = screen;
            this.state = state;
        }

        public void Invoke(SyretixApiResponse respbody)
        {
            SysaTra.APIRespFriendRequestSend aPIRespFriendRequestSend = new SysaTra.APIRespFriendRequestSend(respbody.result);
            int status = respbody.status;
            SyretixApiResponse.Status status2 = (SyretixApiResponse.Status)status;
            // Status 0 means success. The playerUpdate, player and userUpdate sections each
            // refresh UserData inside their own try, so a missing or malformed section is skipped
            // without stopping the others.
            if (status == 0) {
                UserData userData = UserData.Instance();
                try {
                    JsonData playerUpdate = respbody.result["playerUpdate"];
                    if ((object)playerUpdate != null) userData.updatePlayerUpdate(playerUpdate);
                }
                catch (System.Exception) {
                }
                try {
                    if ("friendRequestSend" != "profileGet" && "friendRequestSend" != "battleStart" && "friendRequestSend" != "battleEnter") {
                        JsonData playerMyself = respbody.result["player"];
                        if ((object)playerMyself != null) userData.updatePlayer(playerMyself);
                    }
                }
                catch (System.Exception) {
                }
                try {
                    JsonData updatedData = respbody.result["userUpdate"];
                    if ((object)updatedData != null) userData.updatePlayerUpdate(updatedData);
                }
                catch (System.Exception) {
                }
                try {
                    this.state.succeeded = true;
                }
                catch (System.Exception error) {
                    string str = RuntimeServices.op_Addition("reqnmhspapi ok_block: ", error.ToString()).ToString();
                    NetLogger.AppLog(str, "ScreenFriendBase", 39);
                    Debug.LogError(str);
                }
                // The loading panel is ended on both branches, as it is in the error callback.
                SystemProgram.GetCommonPanelUI().endNowLoading();
            }
            else {
                SystemProgram.GetCommonPanelUI().endNowLoading();
                this.state.failed = true;
                string text = string.Empty;
                // Three known statuses get a specific message. Any other status goes to the
                // generic communication-error handling, pointed at my_room, and returns before the
                // result popup opens.
                if (status2 == SyretixApiResponse.Status.ERR_ALREADY_FRIEND) {
                    text = RuntimeServices.op_Addition(this.state.person.name, "は\n既に仲間です");
                }
                else if (status2 == SyretixApiResponse.Status.ERR_FRIEND_FAILED) {
                    text = "あなたか相手の仲間数が限界数なので";
                    text = RuntimeServices.op_Addition(text, "仲間申請できません");
                }
                else if (status2 == SyretixApiResponse.Status.ERR_ALREADY_RECEIVED) {
                    text = "もうリクエストしています";
                }
                else {
                    PopupBoard.CommunicationError(status2, "my_room");
                    return;
                }
                PopupBoard pop = this.screen.Flow.openPopupBoard();
                pop.Title = "リクエスト送信";
                if (string.IsNullOrEmpty(text)) {
                    pop.Text = RuntimeServices.op_Addition(this.state.person.name, "へ\n仲間リクエストを送りました");
                }
                else {
                    pop.Text = ExtensionModule.WrapText(text, 17);
                }
                pop.SetButton(0, "OK", CompilerGenerated.ObjectActionFromAction.Adapt(new ScreenFriendBase.RequestResultButtonHandler(this.state, this.screen).Invoke));
            }
            // Set last, so the waiting coroutine resumes only after the flags and any popup are in
            // place.
            this.state.finished = true;
        }
    }

    [Serializable]
    internal class RequestErrorHandler
    {
        internal ScreenFriendBase.BuddyRequestState state;
        public RequestErrorHandler(ScreenFriendBase.BuddyRequestState state)
        {
            this.state = state;
        }

        public void Invoke(OsaError errcode)
        {
            PopupBoard.CommunicationError(errcode, "my_room");
            this.state.finished = true;
            this.state.failed = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        }
    }

    [Serializable]
    internal class RequestSentButtonHandler
    {
        internal ScreenFriendBase screen;
        internal ScreenFriendBase.BuddyRequestState state;
        public RequestSentButtonHandler(ScreenFriendBase screen, ScreenFriendBase.BuddyRequestState state)
        {
            this.screen = screen;
            this.state = state;
        }

        public void Invoke()
        {
            if (this.state.stayHere) {
                this.screen.reload();
            }
            else {
                this.screen.gotoScreen(this.state.nextScreen);
            }
        }
    }


}
