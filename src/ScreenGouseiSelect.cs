/*
 * Runs the synthesis setup screen: it holds the chosen base item and up to MATERIAL_CAPA materials
 * in static fields, shows them as slots, asks the server for the cost, and enables the synthesis
 * button once a base and at least one material exist. The static state survives trips to
 * ScreenGouseiItemSelect. Before leaving, a button stores a handler in selectEquipmentHandler, and
 * the picker later calls SelectEquipment to apply it. main loads the player's equipment list, from
 * ScreenEquipTop's cache or an equipList request, so that picker rows can be marked. It then
 * advances the tutorial step and builds the prefab and slots, after which commonUpdate refreshes
 * the cost, the texts and the button.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScreenGouseiSelect : ScreenBinder
{
    /// <summary>
    /// Shared with ScreenGouseiItemSelect, which reads it for its used-equipment filter and its id
    /// list.
    /// </summary>
    [System.NonSerialized] public static SysaTra.APIRespEquipment BaseEquipment = null;
    /// <summary>
    /// Maximum number of materials; AddMaterialHandler, the add slot and the counter text all use
    /// it.
    /// </summary>
    [System.NonSerialized] static int MATERIAL_CAPA = 10;
    [System.NonSerialized] public static Boo.Lang.List<SysaTra.APIRespEquipment> MaterialEquipments = new Boo.Lang.List<SysaTra.APIRespEquipment>();
    /// <summary>
    /// Set by onBaseNewButton or onAddMaterialButton just before the picker opens; SelectEquipment
    /// calls it at most once and then clears it.
    /// </summary>
    [System.NonSerialized] static Action<SysaTra.APIRespEquipment> selectEquipmentHandler = null;
    [System.NonSerialized] public static bool OpenLastTabOnStart = false;
    /// <summary>
    /// Built in main from the tutorial_gousei_items resource and read by tutorialFin for its item
    /// name.
    /// </summary>
    [System.NonSerialized] public static SysaTra.APIRespEquipment tutorialResult = null;
    /// <summary>
    /// Tutorial step; main moves it one step forward each time this screen opens during the
    /// tutorial.
    /// </summary>
    [System.NonSerialized] public static TutoMode tutorialMode = TutoMode.NONE;

    CompositTop ui;
    WindowChild baseItem;
    bool isReady = false;
    /// <summary>
    /// Player's equipment list, filled in main and read by EquipMarkStr; while it is null, no marks
    /// are shown.
    /// </summary>
    [System.NonSerialized] static SysaTra.APIRespEquipment[] currentEquips = null;

    [System.Serializable]
    public enum TutoMode
    {
        NONE, SEL_BASE, SEL_MATERIAL, COMPOSITION, FIN
    }

    public override bool IsReady()
    {
        return this.isReady;
    }

    public static void ClearSelection()
    {
        BaseEquipment = null;
        ExtensionModule.ClearAndTrim(MaterialEquipments);
    }

    /// <summary>
    /// Matches by id, so a different object with the same id still counts as used.
    /// </summary>
    public static bool IsUsedEquipment(SysaTra.APIRespEquipment eq)
    {
        if (eq == null) { return false; }
        if (BaseEquipment != null && BaseEquipment.id == eq.id) { return true; }
        foreach (SysaTra.APIRespEquipment e in ScreenGouseiSelect.MaterialEquipments)
        {
            if (e.id == eq.id) { return true; }
        }
        return false;
    }

    /// <summary>
    /// Returns "[M]" when eq is the item that topEquipment picks from currentEquips for eq's
    /// position, "[C]" when eq's id appears elsewhere in currentEquips, and an empty string
    /// otherwise or when eq or the list is null.
    /// </summary>
    public static string EquipMarkStr(SysaTra.APIRespEquipment eq)
    {
        if (eq == null || ScreenGouseiSelect.currentEquips == null) { return string.Empty; }
        SysaTra.APIRespEquipment top = SysaTra.SysaTraModule.topEquipment(ScreenGouseiSelect.currentEquips, (EquipmentType) eq.position);
        if (top.id == eq.id) {
            return "[M]";
        }
        foreach (SysaTra.APIRespEquipment e in ScreenGouseiSelect.currentEquips)
        {
            if (e != null && e.id == eq.id)
            {
                return "[C]";
            }
        }
        return string.Empty;
    }

    public static void SetListingItem(WindowChild c, SysaTra.APIRespEquipment eq)
    {
        UIItemUtil.setItem(c, eq, EquipMarkStr(eq));
    }

    /// <summary>
    /// Because the handler is cleared after the call, a second finish from the picker without a new
    /// button press does nothing.
    /// </summary>
    public static void SelectEquipment(SysaTra.APIRespEquipment eq) {
        if(selectEquipmentHandler==null)
            return;

        selectEquipmentHandler(eq);
        selectEquipmentHandler=null;
    }

    public static void SetBaseHandler(SysaTra.APIRespEquipment eq) {
        if(eq==null)
            return;
        
        ScreenGouseiSelect.BaseEquipment=eq;
    }

    /// <summary>
    /// Items past MATERIAL_CAPA are dropped without notice, e.g. an eleventh add leaves the list at
    /// 10.
    /// </summary>
    public static void AddMaterialHandler(SysaTra.APIRespEquipment eq) {
        if(eq==null)
            return;

        if(ScreenGouseiSelect.MaterialEquipments.Count<MATERIAL_CAPA)
            ScreenGouseiSelect.MaterialEquipments.Add(eq);
    }

    public static void RemoveMaterialEquipment(SysaTra.APIRespEquipment eq) {
        if(eq==null)
            return;

        ScreenGouseiSelect.MaterialEquipments.Remove(eq);
    }

    /// <summary>
    /// Contains here, like Remove above, uses the list's equality check rather than the id
    /// comparison used by IsUsedEquipment.
    /// </summary>
    public static bool IsOfMaterial(SysaTra.APIRespEquipment eq) {
        if(eq!=null)
            return ScreenGouseiSelect.MaterialEquipments.Contains(eq);
        return false;
    }

    public static void ToggleMaterial(SysaTra.APIRespEquipment eq) {
        if(eq==null)
            return;

        if(IsOfMaterial(eq))
            RemoveMaterialEquipment(eq);
        else
            AddMaterialHandler(eq);
    }

    public override void Open()
    {
        StartCoroutine(main());
    }

    IEnumerator main()
    {
        // 保持する装備の更新
        if(!Flow.isPreviousScreenBinderType(typeof(ScreenGouseiItemSelect)))
            ClearSelection();

        // With a cached list no request is made; otherwise the response below fills both this
        // field and that cache.
        if (ScreenEquipTop.IsCached)
        {
            ScreenGouseiSelect.currentEquips = ScreenEquipTop.CachedEquips;
        }
        else
        {
            // The callbacks capture done and failed, and the loop below checks done once per frame
            // until one of the callbacks fires.
            bool done = false;
            bool failed = false;
            SyretixEquipListApiArgs args = new SyretixEquipListApiArgs()
            {
                limit = 1, // ダミー
                offset = 0 // ダミー
            };
            // On status 0, the playerUpdate, player and userUpdate blocks are each applied to
            // UserData inside their own try, so a missing or bad block does not stop the rest or
            // prevent the equipment list from being stored.
            Action<SyretixApiResponse> respNomalCallback = (respbody2) => {
                SyretixEquipListApiArgs args2 = args;
                SysaTra.APIRespEquipList res = new SysaTra.APIRespEquipList(respbody2.result);

                int status = respbody2.status;
                SyretixApiResponse.Status st = (SyretixApiResponse.Status) status;
                switch (status) {
                    case 0:
                        UserData userData = UserData.Instance();
                        try {
                            LitJson.JsonData jdPlayerUpdate = respbody2.result[ "playerUpdate" ];
                            if (jdPlayerUpdate != null)
                                userData.updatePlayerUpdate(jdPlayerUpdate);
                        }
                        catch (Exception) {}
                        try {
                            if (!"equipList".Equals("profileGet") && !"equipList".Equals("battleStart") && !"equipList".Equals("battleEnter")) {
                                LitJson.JsonData jdPlayer = respbody2.result[ "player" ];
                                if (jdPlayer != null)
                                    userData.updatePlayer(jdPlayer);
                            }
                        }
                        catch (Exception) {}
                        try {
                            LitJson.JsonData jdUserUpdate = respbody2.result[ "userUpdate" ];
                            if (jdUserUpdate != null)
                                userData.updatePlayerUpdate(jdUserUpdate);
                        }
                        catch (Exception) {}

                        try {
                            // Stored in both places, so the next open takes the cached branch.
                            ScreenGouseiSelect.currentEquips = res.equipList;
                            ScreenEquipTop.CachedEquips = res.equipList;
                        }
                        catch (System.Exception exception) {
                            string msgLog = ("reqnmhspapi ok_block: " + exception.ToString()).ToString();
                            NetLogger.AppLog(msgLog, "ScreenGousei", 108);
                            Debug.LogError(msgLog);
                        }

                        CommonPanelUI cui = SystemProgram.GetCommonPanelUI();
                        cui.endNowLoading();
                        break;
                    // Any non-zero status ends the loading indicator and leaves currentEquips as
                    // it was.
                    default:
                        CommonPanelUI obj = SystemProgram.GetCommonPanelUI();
                        obj.endNowLoading();
                        failed = true;
                        break;
                }

                done = true;
            };

            // On a network failure, the wait and the loading indicator end without any change to
            // the equipment list.
            Action<OsaError> respFailedCallback = delegate(OsaError errcode) {
                done = true;
                failed = true;

                CommonPanelUI cui = SystemProgram.GetCommonPanelUI();
                cui.endNowLoading();
            };

            CommonPanelUI commonPanelUI = SystemProgram.GetCommonPanelUI();
            commonPanelUI.startNowLoading();
            SyretixApi.equipList(args, respNomalCallback, respFailedCallback);

            while (!done)
            {
                yield return null;
            }
        }

        // TUTORIAL用合成部分
        if (TutorialBase.IsInTutorial())
        {
            // Each tutorial visit moves one step forward and starts that step's script: NONE to
            // SEL_BASE, SEL_BASE to SEL_MATERIAL, SEL_MATERIAL to COMPOSITION, COMPOSITION to FIN;
            // from FIN the step goes back to NONE with no script.
            switch (tutorialMode)
            {
            case ScreenGouseiSelect.TutoMode.NONE:
                tutorialMode = ScreenGouseiSelect.TutoMode.SEL_BASE;
                // コールバック
                this.StartCoroutine(tutorialSelBase());
                break;
            case ScreenGouseiSelect.TutoMode.SEL_BASE:
                tutorialMode = ScreenGouseiSelect.TutoMode.SEL_MATERIAL;
                // コールバック
                this.StartCoroutine(tutorialSelMaterial());
                break;
            case ScreenGouseiSelect.TutoMode.SEL_MATERIAL:
                tutorialMode = ScreenGouseiSelect.TutoMode.COMPOSITION;
                // コールバック
                this.StartCoroutine(tutorialComposition());
                break;
            case ScreenGouseiSelect.TutoMode.COMPOSITION:
                tutorialMode = ScreenGouseiSelect.TutoMode.FIN;
                this.StartCoroutine(this.tutorialFin());
                break;
            default:
                tutorialMode = TutoMode.NONE;
                break;
            }

            // Loaded on every tutorial visit; its "assassin" entry becomes tutorialResult, whose
            // item_name tutorialFin shows.
            UnityEngine.Object tuto_gousei_items = Resources.Load("tutorial_gousei_items");
            TextAsset txt = tuto_gousei_items as TextAsset;
            LitJson.JsonData json = MyJsonMapper.ToObject(txt.text);
            tutorialResult = new SysaTra.APIRespEquipment(json["assassin"]);
            if (tutorialResult == null)
                throw new AssertionFailedException("tutorialResult != null");
        }

        // Both the prefab and its CompositTop component are required; if either is missing this
        // throws, and the coroutine stops before any slot is built.
        GameObject uio = Flow.loadNoCameraNGUIPrefab("UI/Composition/CompositionTop");
        if (uio==null)
            throw new AssertionFailedException("uio != null");

        ui = uio.GetComponent<CompositTop>();
        if (ui==null)
            throw new AssertionFailedException("ui != null");

        // 表示を呼び出し直すと合成ボタンの連続呼び出しを防げないので　Openでボタンの指定はできればしない

        // 表示部分の呼び出し
        setBaseItem();  // 素材装備の表示だけはここで
        setMaterialItems();

        // commonUpdate starts one frame after the slots are built.
        yield return null;

        commonUpdate();
    }

    void commonUpdate()
    {
        StartCoroutine(commonUpdateCoroutine());
    }

    IEnumerator commonUpdateCoroutine()
    {
        // Stays false for the whole refresh, so IsReady reports false until the texts and the
        // button are set.
        isReady = false;

        CommonPanelUI cui = SystemProgram.GetCommonPanelUI();
        cui.startNowLoading();

        // WebAPIによる合成費用取得：TUTORIAL時はスキップ（合成はしない）
        int costMoney = 0;
        // The cost request needs a base and at least one material; in the tutorial, or when either
        // is missing, costMoney stays 0.
        if (!TutorialBase.IsInTutorial() && this.canComposit())
        {
            SysaTra.APIRespEquipment equip_base = ScreenGouseiSelect.BaseEquipment;
            List<int> equip_sub = new List<int>();
            foreach (SysaTra.APIRespEquipment e in ScreenGouseiSelect.MaterialEquipments)
            {
                equip_sub.Add(e.id);
            }
            bool done = false;
            bool failed = false;
            SyretixCompositionCheckApiArgs args = new SyretixCompositionCheckApiArgs()
            {
                equip_base = equip_base.id,
                equip_sub = equip_sub
            };
            // UserData blocks are handled the same way as in the equipment-list callback, and then
            // res.money becomes the cost.
            Action<SyretixApiResponse> respNomalCallback = (respbody2) => {
                SyretixCompositionCheckApiArgs args2 = args;
                SysaTra.APIRespCompositionCheck res = new SysaTra.APIRespCompositionCheck(respbody2.result);

                int status = respbody2.status;
                SyretixApiResponse.Status st = (SyretixApiResponse.Status) status;
                switch (status) {
                    case 0:
                        UserData userData = UserData.Instance();
                        try {
                            LitJson.JsonData jdPlayerUpdate = respbody2.result[ "playerUpdate" ];
                            if (jdPlayerUpdate != null)
                                userData.updatePlayerUpdate(jdPlayerUpdate);
                        }
                        catch (Exception) {}
                        try {
                            if (!"compositionCheck".Equals("profileGet") && !"compositionCheck".Equals("battleStart") && !"compositionCheck".Equals("battleEnter")) {
                                LitJson.JsonData jdPlayer = respbody2.result[ "player" ];
                                if (jdPlayer != null)
                                    userData.updatePlayer(jdPlayer);
                            }
                        }
                        catch (Exception) {}
                        try {
                            LitJson.JsonData jdUserUpdate = respbody2.result[ "userUpdate" ];
                            if (jdUserUpdate != null)
                                userData.updatePlayerUpdate(jdUserUpdate);
                        }
                        catch (Exception) {}

                        try {
                            costMoney = res.money;
                        }
                        catch (System.Exception exception) {
                            string msgLog = ("reqnmhspapi ok_block: " + exception.ToString()).ToString();
                            NetLogger.AppLog(msgLog, "ScreenGousei", 173);
                            Debug.LogError(msgLog);
                        }

                        cui.endNowLoading();
                        break;
                    default:
                        cui.endNowLoading();
                        failed = true;
                        break;
                }

                done = true;
            };

            Action<OsaError> respFailedCallback = delegate(OsaError errcode) {
                done = true;
                failed = true;

                cui.endNowLoading();
            };

            cui.startNowLoading();
            SyretixApi.compositionCheck(args, respNomalCallback, respFailedCallback);

            while (!done)
            {
                yield return null;
            }
        }

        ui.setTitleText("強化装備");
        // A cost of 0 or less, including when no request was made, shows ??? instead of a number.
        if (costMoney> 0)
        {
            ui.setSubtitleText("合成費用 LB$:" + costMoney);
        }
        else
        {
            ui.setSubtitleText("合成費用 LB$:??? ");
        }

        ui.setSubWindowTitle("素材装備");
        // For example, 3 materials reads 素材の数(3/10).
        ui.setSubWindowSubTitle("素材の数(" + ScreenGouseiSelect.MaterialEquipments.Count + "/" + MATERIAL_CAPA + ")");

        // Called on every refresh, so adding or removing items switches the button between set and
        // deactivated.
        setDetermButton();

        isReady = true;
        cui.endNowLoading();
    }

    /// 基準装備あり、かつ素材装備が1つ以上なら合成OK
    bool canComposit()
    {
        bool b = !(ScreenGouseiSelect.BaseEquipment==null);
        if (b) {
            b = ScreenGouseiSelect.MaterialEquipments.Count>0;
        }
        return b;
    }

    public override void Close()
    {
    }

    private void setDetermButton()
    {
        if (canComposit()) {
            // Pressing it plays a sound and goes to the gousei_start screen with the current
            // static selection.
            this.ui.CompositButton.set(delegate {
                SoundTable.play_compositionOk();
                this.gotoSpecifiedScreen("gousei_start");
            });
        } else {
            this.ui.CompositButton.activate(false);
        }
    }

    /// <summary>
    /// Destroys any earlier base slot, then builds the new one and copies MainItemPos's parent and
    /// local transform onto it.
    /// </summary>
    void setBaseItem()
    {
        if (baseItem != null)
        {
            NMHBehaviour.destroyNoErr(baseItem.gameObject);
            baseItem = null;
        }

        WindowChild item = createBaseItem(ScreenGouseiSelect.BaseEquipment,
                delegate { onBaseChangeButton(); },
                delegate { onBaseNewButton(); }
                );

        GameObject go = item.gameObject;
        go.name = "GouseiBase";
        go.transform.parent = ui.MainItemPos.parent;
        go.transform.localPosition = ui.MainItemPos.localPosition;
        go.transform.localRotation = ui.MainItemPos.localRotation;
        go.transform.localScale = ui.MainItemPos.localScale;

        baseItem = item;
    }

    /// <summary>
    /// Puts the picker in base mode and registers SetBaseHandler, so the item picked there becomes
    /// BaseEquipment.
    /// </summary>
    void onBaseNewButton()
    {
        ScreenGouseiItemSelect.SetBaseSelectMode();
        selectEquipmentHandler = SetBaseHandler;
        gotoNextScreen();
    }
    /// <summary>
    /// The base slot's 削除 button clears the base, rebuilds a blank slot and refreshes, which
    /// deactivates the synthesis button.
    /// </summary>
    void onBaseChangeButton()
    {
        ScreenGouseiSelect.BaseEquipment = null;
        setBaseItem();
        commonUpdate();
    }


    /// <summary>
    /// An empty base gets a blank 追加 slot wired to newHandler; otherwise it gets an equipment slot
    /// whose 削除 button calls changeHandler and ignores the item passed back.
    /// </summary>
    static WindowChild createBaseItem(SysaTra.APIRespEquipment eq, Action changeHandler, Action newHandler)
    {
        if (eq == null)
        {
            // 無い場合はブランク
            return createEmptyItem("追加", newHandler);
        }

        return createEquipmentItem(eq, "削除", delegate { changeHandler(); });
    }


    /// <summary>
    /// Rebuilds the sub window from scratch: one slot per material in list order, then a blank add
    /// slot only while fewer than MATERIAL_CAPA are chosen, e.g. 10 materials leave no add slot.
    /// </summary>
    void setMaterialItems()
    {
        ui.SubWindow.removeChildren();

        WindowChild item;

            foreach (SysaTra.APIRespEquipment eq in ScreenGouseiSelect.MaterialEquipments)
            {
                item = createMaterialItem(eq);
            }

        // 枠に余裕がある場合は追加ボタン生成
        if (ScreenGouseiSelect.MaterialEquipments.Count < ScreenGouseiSelect.MATERIAL_CAPA)
        {
            item = createEmptyItem("追加", delegate {onAddMaterialButton(); });
            ui.SubWindow.addChild(item);
        }
    }

    /// <summary>
    /// The slot adds itself to the sub window, and null materials get no slot.
    /// </summary>
    WindowChild createMaterialItem(SysaTra.APIRespEquipment eq)
    {
        if (eq == null) {
            return null;
        }
        WindowChild c = createEquipmentItem(eq, "削除",
                delegate(SysaTra.APIRespEquipment a) { onDeleteMaterialButton(a); });
        ui.SubWindow.addChild(c);
        return c;
    }


    static WindowChild createEquipmentItem(SysaTra.APIRespEquipment eq, string buttonName, Action<SysaTra.APIRespEquipment> buttonHandler)
    {
        if (eq == null)
            throw new AssertionFailedException("eq != null");

        WindowChild c = WindowChild.Create(WindowChild.CType.EQUIP);
        // The item is stored as the button's payload and cast back when the button is pressed, so
        // the handler receives the item that the slot shows.
        c.setButton(0, buttonName, eq, delegate(System.Object a) { buttonHandler(((SysaTra.APIRespEquipment) a)); });

        UIItemUtil.setItem(c, eq);
        return c;
    }

    static WindowChild createEmptyItem(string txt, Action handler)
    {
        WindowChild c = WindowChild.Create(WindowChild.CType.BLANK);
        c.setTitle("指定されていません");
        c.setBodyText("装備を追加してください");
        // A blank slot carries no payload, and its handler ignores the argument.
        c.setButton(0, txt, null, delegate(System.Object unused) { handler(); });

        return c;
    }

    /// <summary>
    /// Items no longer in the list are ignored; after a removal the slots are rebuilt, because the
    /// add slot may need to come back.
    /// </summary>
    void onDeleteMaterialButton(SysaTra.APIRespEquipment eq)
    {
        if (!ScreenGouseiSelect.MaterialEquipments.Contains(eq)) {
            return;
        }
        ScreenGouseiSelect.MaterialEquipments.Remove(eq);
        setMaterialItems();

        // 消した装備により、合成ボタンの状態が変わる可能性があるので
        commonUpdate();
    }

    /// <summary>
    /// Passes the free slot count to the picker as its limit, e.g. 7 materials give 3, and
    /// registers AddMaterialHandler as the pending handler.
    /// </summary>
    void onAddMaterialButton()
    {
        int num = ScreenGouseiSelect.MATERIAL_CAPA - ScreenGouseiSelect.MaterialEquipments.Count;
        ScreenGouseiItemSelect.SetMaterialSelectMode(num);
        selectEquipmentHandler = AddMaterialHandler;

        gotoNextScreen();
    }
        

    /// <summary>
    /// With the UI disabled and after a one-second wait, runs two scripts in turn and waits for
    /// TutorialBase to go idle after each.
    /// </summary>
    IEnumerator tutorialSelBase()
    {
        TutorialBase.DisableUI();
        // HACK:TUTORIAL補正１：なんとなくロード時間を稼いだ感じがします
        int n = 1;
        if (n > 0)
            yield return new WaitForSeconds(n);

        // 合成開始前のチュートリアル
        TutorialBase.Start("gousei3");
        while (TutorialBase.IsBusy())
            yield return null;

        // 素材選択
        TutorialBase.Start("gousei3-1");
        while (TutorialBase.IsBusy())
            yield return null;
    }

    /// <summary>
    /// One-second wait, then the script gousei4.
    /// </summary>
    IEnumerator tutorialSelMaterial()
    {
        TutorialBase.DisableUI();
        // HACK:TUTORIAL補正１：なんとなくロード時間を稼いだ感じがします
        int n = 1;
        if (n > 0)
            yield return new WaitForSeconds(n);

        // 素材選択後
        TutorialBase.Start("gousei4");
        while (TutorialBase.IsBusy())
            yield return null;
    }

    /// <summary>
    /// One-second wait, then the script gousei5.
    /// </summary>
    IEnumerator tutorialComposition()
    {
        TutorialBase.DisableUI();
        // HACK:TUTORIAL補正１：なんとなくロード時間を稼いだ感じがします
        int n = 1;
        if (n > 0)
            yield return new WaitForSeconds(n);

        // 合成する前に
        TutorialBase.Start("gousei5");
        while (TutorialBase.IsBusy())
            yield return null;
    }

    /// <summary>
    /// Plays five scripts in order and waits for each one. The first needs tutorialResult's item
    /// name; main sets it in the same frame, after this coroutine pauses on its first wait.
    /// </summary>
    IEnumerator tutorialFin()
    {
        TutorialBase.DisableUI();
        // HACK:TUTORIAL補正１：なんとなくロード時間を稼いだ感じがします
        int n = 1;
        if (n > 0)
            yield return new WaitForSeconds(n);

        //● 合成完成時
        TutorialBase.Start("gousei6", tutorialResult.item_name);
        while (TutorialBase.IsBusy())
            yield return null;

        TutorialBase.Start("gousei7");
        while (TutorialBase.IsBusy())
            yield return null;

        // BOSS戦クリア時のセリフ
        TutorialBase.Start("mod-gousei7-2");
        while (TutorialBase.IsBusy())
            yield return null;

        TutorialBase.Start("boss1");
        while (TutorialBase.IsBusy())
            yield return null;
        TutorialBase.Start("boss2");
        while (TutorialBase.IsBusy())
            yield return null;
    }
}
