/*
 * Shows the equipment overview screen and keeps the player's equipment list in a static cache
 * shared by every instance. When the screen opens, main fills the cache, from tutorial data or
 * from an equipList request. It then loads the EquipTop panel and rebuilds the panel whenever the
 * reflesh flag is set. The auto-equip buttons send equipDoAuto for a group of slot types, replace
 * the cache with the reply and set reflesh, so the rebuild happens in main's loop and not in the
 * callback. Other code reads or replaces the cache through CachedEquips, updateAvatar and
 * ClearEquipCache. In a tutorial, one of two scripted sequences runs alongside main.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ScreenEquipTop : ScreenBinder
{
    /// <summary>
    /// The cache is static, so it outlives any one screen instance, and every write goes through
    /// getApiResult or ClearEquipCache.
    /// </summary>
    [NonSerialized]
    private static List<SysaTra.APIRespEquipment> equips = new List<SysaTra.APIRespEquipment>();
    /// <summary>
    /// True only when the list exists and holds at least one item, so an emptied cache counts as
    /// not cached.
    /// </summary>
    public static bool IsCached
    {
        get
        {
            var result = equips != null;
            if (result)
            {
                result = equips.Count > 0;
            }
            return result;
        }
    }
    /// <summary>
    /// The getter hands out a copy as a new array, or null when nothing is cached; the setter
    /// replaces the cache contents, and a null value just empties it.
    /// </summary>
    public static SysaTra.APIRespEquipment[] CachedEquips
    {
        get
        {
            return IsCached ? equips.ToArray() : null;
        }
        set
        {
            getApiResult(value);
        }
    }
    public static void ClearEquipCache()
    {
        equips.ClearAndTrim();
    }

    private EquipTop ui;
    /// <summary>
    /// Set by main for the first build and by a successful auto-equip; main's loop clears it and
    /// calls initUI once for each time it is set.
    /// </summary>
    private bool reflesh = false;

    /// <summary>
    /// main and the tutorial coroutine run at the same time; which tutorial script runs depends on
    /// whether step "eq3-1" has been passed.
    /// </summary>
    public override void Open()
    {
        StartCoroutine(main());
        if (TutorialBase.IsInTutorial())
        {
            if (TutorialBase.IsPassed("eq3-1"))
                StartCoroutine(tutorial2());
            else
                StartCoroutine(tutorial());
        }
    }

    public override void Close()
    {
    }


    #region Tutorial
    /// <summary>
    /// Disables the UI, waits one second, then plays steps "eq2" and "eq3" in order, waiting until
    /// each one is no longer busy before moving on.
    /// </summary>
    System.Collections.IEnumerator tutorial()
    {
        TutorialBase.DisableUI();
        const int seconds = 1;
        if (seconds > 0)
            yield return new WaitForSeconds(seconds);
        TutorialBase.Start("eq2");              // 装備画面に自動遷移
        while (TutorialBase.IsBusy()) yield return null;
        TutorialBase.Start("eq3");              // パンタロンを押して欲しい
        while (TutorialBase.IsBusy()) yield return null;
    }
    /// <summary>
    /// Plays steps "eq4" and "eq5" in the same way, then leaves for the "my_room" screen.
    /// </summary>
    System.Collections.IEnumerator tutorial2()
    {
        TutorialBase.DisableUI();
        const int seconds = 1;
        if (seconds > 0)
            yield return new WaitForSeconds(seconds);
        TutorialBase.Start("eq4");
        while (TutorialBase.IsBusy()) yield return null;
        TutorialBase.Start("eq5");
        while (TutorialBase.IsBusy()) yield return null;
        SystemProgram.ChangeAlmighty("my_room");
    }
    #endregion

    /// <summary>
    /// If the list request fails, the coroutine ends before the panel is loaded, so the screen
    /// stays without UI and only the error popup is shown.
    /// </summary>
    System.Collections.IEnumerator main()
    {
        if (TutorialBase.IsInTutorial())
        {
            // During the tutorial the cache is filled from fixed tutorial equipment, and no
            // request is sent.
            getApiResult(TutorialEquipments.GetEquips().ToArray());
        }
        else
        {
            // 装備取得に自分の名前が必要だからもう一回ロードする
            bool cb_flag = false;
            bool eq_error = false;
            bool eq_ok = false;

            SyretixEquipListApiArgs eq_args = new SyretixEquipListApiArgs
            {
                limit = 1,
                offset = 0,
            };
            // The panel started here is closed inside whichever callback runs, not after the wait
            // below.
            SystemProgram.GetCommonPanelUI().startNowLoading();
            SyretixApi.equipList(eq_args, (respbody) =>
            {
                var err_request = eq_args;
                var err_response = new SysaTra.APIRespEquipList(respbody.result);
                int result_code = respbody.status;
                var eSyretixApiStatus = (SyretixApiResponse.Status)result_code;
                if ((int)eSyretixApiStatus == 0)
                {
                    // Login API以外は常にプレイヤー情報が取れる(18文字のStateCodeで認証可能なは数時間)
                    try
                    {
                        var plupdt_node = respbody.result["playerUpdate"];
                        if (plupdt_node != null)
                            UserData.Instance().updatePlayerUpdate(plupdt_node);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        if ("equipList" != "profileGet"
                            && "equipList" != "battleStart"
                            && "equipList" != "battleEnter")
                        {
                            var player_node = respbody.result["player"];
                            if (player_node != null)
                                UserData.Instance().updatePlayer(player_node);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        var usrupdt_node = respbody.result["userUpdate"];
                        if (usrupdt_node != null)
                            UserData.Instance().updatePlayerUpdate(usrupdt_node);
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // eq_ok becomes true only after the cache has been filled without an
                        // exception, and it decides whether the UI is built at all.
                        getApiResult(err_response.equipList);
                        eq_ok = true;
                    }
                    catch (Exception e)
                    {
                        var reason = "reqnmhspapi ok_block: " + e;
                        NetLogger.AppLog(reason, "ScreenEquipment");
                        Debug.LogError(reason);
                    }
                    SystemProgram.GetCommonPanelUI().endNowLoading();
                }
                else
                {
                    SystemProgram.GetCommonPanelUI().endNowLoading();
                    eq_error = true;
                    PopupBoard.CommunicationError(eSyretixApiStatus, "my_room");
                }
                cb_flag = true;
            }, (errcode) =>
            {       /* 送信系のエラー(Connection/Send/Timeout..) */
                PopupBoard.CommunicationError(errcode, "my_room");
                cb_flag = true;
                eq_error = true;
                SystemProgram.GetCommonPanelUI().endNowLoading();
            });
            while (!cb_flag) // ブロック
                yield return null;
            if (!eq_ok)
                yield break;
        }

        // ----------------------------------

        var prefab = Flow.loadNoCameraNGUIPrefab("UI/item_and_equipment/EquipTop_Panel");
        // The screen cannot work without the EquipTop component, so a prefab that lacks it stops
        // main with an assertion exception.
        ui = prefab.GetComponent<EquipTop>();
        if (ui == null)
            throw new Boo.Lang.Runtime.AssertionFailedException("ui != null");
        adjustNGUIPosScale(prefab);

        // Setting the flag before the loop makes the first pass build the UI at once.
        reflesh = true;

        // The loop has no exit; it keeps rebuilding on each reflesh for as long as this coroutine
        // keeps running.
        for (;;)
        {
            while (!reflesh)
                yield return null;
            reflesh = false;
            initUI();
        }
    }

    /// <summary>
    /// Clears the cache and then copies each element of the array in, so the cache never keeps
    /// entries from an earlier result; a null array leaves it empty.
    /// </summary>
    static void getApiResult(SysaTra.APIRespEquipment[] eqarray)
    {
        equips.ClearAndTrim();
        if (eqarray == null)
            return;
        foreach (var eq in eqarray)
        {
            equips.Add(eq);
        }
    }

    void initUI()
    {
        // The panel receives a copy of the cache; choosing a type stores it in
        // ScreenEquipDetail.CurrentType before moving to the "next" screen, and that screen can
        // read it from there.
        ui.setAll(equips.ToArray(), (type) =>
        {
            ScreenEquipDetail.CurrentType = type;
            gotoSpecifiedScreen("next");
        });
        ui.setWeaponAutoButton(() =>
        {
            autoWeaponEquip();
        });
        ui.setArmorAutoButton(() =>
        {
            autoArmorEquip();
        });
    }

    void autoWeaponEquip()
    {
        StartCoroutine(autoEquip(new EquipmentType[] { EquipmentType.WEAPON_ASSASSIN, EquipmentType.WEAPON_HITMAN, EquipmentType.WEAPON_GRAPPLER }));
    }

    void autoArmorEquip()
    {
        StartCoroutine(autoEquip(new EquipmentType[] { EquipmentType.ARMOR_ACCESSORY, EquipmentType.ARMOR_OUTER, EquipmentType.ARMOR_PANTS, EquipmentType.ARMOR_INNER }));
    }

    /// <summary>
    /// The slot types are sent as their integer values; for example, the armor button sends the
    /// four ARMOR_ types in the order in which they are listed.
    /// </summary>
    System.Collections.IEnumerator autoEquip(EquipmentType[] types)
    {
        var ts = new List<int>();
        foreach (var t in types)
            ts.Add((int)t);

        bool cb_flag = false;
        bool do_error = false;
        SyretixEquipDoAutoApiArgs do_args = new SyretixEquipDoAutoApiArgs
        {
            position_list = ts
        };
        SystemProgram.GetCommonPanelUI().startNowLoading();
        SyretixApi.equipDoAuto(do_args, (respbody) =>
        {
            var err_request = do_args;
            var err_response = new SysaTra.APIRespEquipDoAuto(respbody.result);
            int result_code = respbody.status;
            var eSyretixApiStatus = (SyretixApiResponse.Status)result_code;
            if ((int)eSyretixApiStatus == 0)
            {
                // Login API以外は常にプレイヤー情報が取れる(18文字のStateCodeで認証可能なは数時間)
                var userdata = UserData.Instance();
                try
                {
                    var plupdt_node = respbody.result["playerUpdate"];
                    if (plupdt_node != null)
                        userdata.updatePlayerUpdate(plupdt_node);
                }
                catch (Exception)
                {
                }
                try
                {
                    if ("equipDoAuto" != "profileGet"
                        && "equipDoAuto" != "battleStart"
                        && "equipDoAuto" != "battleEnter")
                    {
                        var player_node = respbody.result["player"];
                        if (player_node != null)
                            userdata.updatePlayer(player_node);
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    var usrupdt_node = respbody.result["userUpdate"];
                    if (usrupdt_node != null)
                        userdata.updatePlayerUpdate(usrupdt_node);
                }
                catch (Exception)
                {
                }
                try
                {
                    getApiResult(err_response.equipList);
                    // Only a successful reply that was copied without an exception triggers a
                    // rebuild in main's loop.
                    reflesh = true;
                }
                catch (Exception e)
                {
                    var reason = "reqnmhspapi ok_block: " + e;
                    NetLogger.AppLog(reason, "ScreenEquipment");
                    Debug.LogError(reason);
                }
                SystemProgram.GetCommonPanelUI().endNowLoading();
            }
            else
            {
                SystemProgram.GetCommonPanelUI().endNowLoading();
                do_error = true;
                PopupBoard.CommunicationError(eSyretixApiStatus, "my_room");
            }
            cb_flag = true;
        }, (errcode) =>
        {       // 送信系のエラー(Connection/Send/Timeout..)
            PopupBoard.CommunicationError(errcode, "my_room");
            cb_flag = true;
            do_error = true;
            SystemProgram.GetCommonPanelUI().endNowLoading();
        });
        while (!cb_flag) // ブロック
            yield return null;
        // This runs after failures as well; it reads a copy of the current cache and stores it
        // again through CachedEquips, so the cache contents stay the same.
        ScreenEquipTop.updateAvatar(equips.ToArray());
    }

    /// <summary>
    /// Only the local transform is set, and a null object is ignored.
    /// </summary>
    public static void adjustNGUIPosScale(GameObject o)
    {
        if (o == null)
            return;
        o.SetLocalPosition(320, -480, 0);
        o.SetLocalScale(1, 1, 1);
    }

    /// <summary>
    /// Assigning to CachedEquips replaces the static cache with the given list.
    /// </summary>
    public static void updateAvatar(SysaTra.APIRespEquipment[] equipList)
    {
        CachedEquips = equipList;
    }
}
