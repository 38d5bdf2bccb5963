/*
 * Lets the player choose a weapon, armor piece or item from three tabs, places it into one wish
 * slot, and saves the whole wish list to the server. The current wishes and the target slot are
 * read from CurrentUIData, so they must be set before this screen opens. onSelect turns the
 * selection into a WantItem with a type code. It rebuilds the array from the current wishes,
 * replaces the entry at the slot, and sends wantsSet. It then waits for a callback and goes to the
 * next screen only on success.
 */
using System;
using System.Linq;
using LitJson;

[Serializable]
public partial class ScreenSelectWish : ScreenItemSelectBase
{
    public	ScreenSelectWish()
    {
    }

    public override void Open()
    {
        addTab("武器", new WeaponAllRetriever());
        addTab("防具", new ArmorAllRetriever());
        addTab("アイテム", new ItemRetriever());
        // "onSelect" is the name of the coroutine below that runs when an entry is chosen.
        initAtOpen("onSelect");
        return;
    }

    public System.Collections.IEnumerator onSelect()
    {
        CurrentUIData currentUIData = CurrentUIData.Instance();
        SysaTra.APIRespWantItem[] tmpwants = currentUIData.CurrentSelectingWishes;
        int index = currentUIData.CurrentSelectingWishSlot;
        // With no current wish list there is nothing to patch, so the screen moves on without a
        // request.
        if (tmpwants == null)
        {
            gotoNextScreen();
            yield break;
        }
        SysaTra.APIRespEquipment equ = SelectedData as SysaTra.APIRespEquipment;
        SysaTra.APIRespItemListGetElement item = SelectedData as SysaTra.APIRespItemListGetElement;
        SyretixWantsSetApiArgs.WantItem nsel = new SyretixWantsSetApiArgs.WantItem();
        // Equipment is checked first and gets type code 1, while items get 0. A selection of any
        // other type leaves the screen without saving.
        if (equ != null)
        {
            nsel.item_type = 1;
            nsel.item_id = equ.master_id;
        }
        else if (item != null)
        {
            nsel.item_type = 0;
            nsel.item_id = item.master_id;
        }
        else
        {
            gotoNextScreen();
            yield break;
        }
        // The full list is rebuilt so the request carries every slot. Only the entry at index is
        // replaced, and the others are sent as the generator produced them.
        SyretixWantsSetApiArgs.WantItem[] args = new Profile.WantItemGenerator(tmpwants).ToArray();
        // The Boo runtime helper normalizes the slot index against args before the write.
        args[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(args, index)] = nsel;
        bool gotobattle = false;
        bool endrequest = false;
        bool returnWithError = false;
        SyretixWantsSetApiArgs setwarg = new SyretixWantsSetApiArgs();
        setwarg.wants = args;
        SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.wantsSet(setwarg, delegate(SyretixApiResponse respbody)
        {
            SysaTra.APIRespWantsSet resp = new SysaTra.APIRespWantsSet(respbody.result);
            int status = respbody.status;
            if (status == 0)
            {
                UserData userData = UserData.Instance();
                try
                {
                    // Each update has its own try, so a missing key or a failing update does not
                    // stop the later ones.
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
            // This is set after both the indicator and user data are handled, so the loop below
            // resumes with both done.
            endrequest = true;
        }, delegate(OsaError errcode)
        {
            PopupBoard.CommunicationError(errcode, "my_room");
            endrequest = true;
            returnWithError = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        });
        // The loop polls once per frame until either callback sets endrequest, with no timeout.
        while (!endrequest)
        {
            yield return null;
        }
        // On a nonzero status or a transport error, the error popup has already been shown and the
        // coroutine ends without navigating, so this screen stays open.
        if (gotobattle)
        {
            gotoNextScreen();
        }
    }
}
