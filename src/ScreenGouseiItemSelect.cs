/*
 * Lists equipment in tabs so the player can pick either one base item or several materials for
 * synthesis, depending on the static mode that ScreenGouseiSelect sets before moving here. In base
 * mode a confirmed pick ends in finish, which passes the item to
 * ScreenGouseiSelect.SelectEquipment and moves on. In material mode each row toggles the item in
 * or out of selectEquips, capped by selectLimit, and the footer button hands the whole set to
 * ScreenGouseiSelect.AddMaterialHandler. During the tutorial only a tutorial tab is shown and a
 * scripted step runs instead.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ScreenGouseiItemSelect : ScreenItemSelectBase
{
    public enum SelMode {
        BASE, MATERIAL
    }

    /// <summary>
    /// Static so ScreenGouseiSelect can set it through SetBaseSelectMode or SetMaterialSelectMode
    /// before this screen is created; it keeps its last value across visits.
    /// </summary>
    [System.NonSerialized] static SelMode SelectMode = SelMode.BASE;
    /// <summary>
    /// Number of material slots still free; select ignores picks once selectEquips reaches it, so a
    /// limit of 0 blocks every pick.
    /// </summary>
    [System.NonSerialized] static int selectLimit;

    /// <summary>
    /// Picks made in material mode, kept in tap order; nothing is passed on until
    /// materialSelectFinished runs.
    /// </summary>
    List<SysaTra.APIRespEquipment> selectEquips;

    public ScreenGouseiItemSelect()
    {
        selectEquips = new List<SysaTra.APIRespEquipment>();
    }

    public static void SetBaseSelectMode()
    {
        SelectMode = SelMode.BASE;
    }

    /// <summary>
    /// num is the free slot count, e.g. a capacity of 10 minus 4 existing materials gives 6.
    /// </summary>
    public static void SetMaterialSelectMode(int num)
    {
        SelectMode = SelMode.MATERIAL;
        selectLimit = num;
    }

    void select(SysaTra.APIRespEquipment eq) {
        if (selectEquips.Count < selectLimit && !selectEquips.Contains(eq)) {
            // 上限未満、かつ、既に含まれていない場合のみ選択有効
            selectEquips.Add(eq);
        }
    }
    void deselect(SysaTra.APIRespEquipment eq) {
        if (selectEquips.Contains(eq)) {
            // 含まれている場合のみ解除有効
            selectEquips.Remove(eq);
        }
    }

    bool isSelected(SysaTra.APIRespEquipment eq) {
        return selectEquips.Contains(eq);
    }

    /// <summary>
    /// A tap on an item already picked removes it; otherwise select adds it, subject to the limit
    /// and the duplicate check.
    /// </summary>
    void onToggle(SysaTra.APIRespEquipment eq) {
        if (eq == null)
            return;
        if (this.isSelected(eq))
            this.deselect(eq);
        else
            this.select(eq);
    }

    /// 遺物選択画面の初期化
    public override void Open()
    {
        // Rows for equipment already chosen as base or material are checked by this filter; the
        // material branch below replaces it.
        NoButtonFilter = eq => ScreenGouseiSelect.IsUsedEquipment((SysaTra.APIRespEquipment)eq);

        // The tutorial branch is taken whatever SelectMode holds, and its step comes from
        // ScreenGouseiSelect.tutorialMode, which ScreenGouseiSelect.main advanced before this
        // screen opened.
        if (TutorialBase.IsInTutorial()) {
            addTab("合成する装備選択", new TutorialEqRetriever(EquipmentType.NONE, true));
            switch (ScreenGouseiSelect.tutorialMode)
            {
            case ScreenGouseiSelect.TutoMode.SEL_BASE:
                this.StartCoroutine(tutorialSelBase());
                break;
            case ScreenGouseiSelect.TutoMode.SEL_MATERIAL:
                this.StartCoroutine(tutorialSelMaterial());
                break;
            default:
                // Any step other than SEL_BASE or SEL_MATERIAL throws here, so initAtOpen is never
                // reached.
                throw new Exception("unknown tuto mode: " + ScreenGouseiSelect.tutorialMode);
            }
        }
        else if (SelectMode == SelMode.BASE) {
            // 全装備データを
            APILvMaxFilter filter = APILvMaxFilter.EXCLUDE_LVMAX;
            addTab("斬撃", new EquipmentAllRetriever(EquipmentType.WEAPON_ASSASSIN, filter,
                                                    ScreenGouseiSelect.SetListingItem));
            addTab("射撃", new EquipmentAllRetriever(EquipmentType.WEAPON_HITMAN, filter,
                                                    ScreenGouseiSelect.SetListingItem));
            addTab("掴撃", new EquipmentAllRetriever(EquipmentType.WEAPON_GRAPPLER, filter,
                                                    ScreenGouseiSelect.SetListingItem));
            addTab("アクセ", new EquipmentAllRetriever(EquipmentType.ARMOR_ACCESSORY, filter,
                                                    ScreenGouseiSelect.SetListingItem));
            addTab("アウタ", new EquipmentAllRetriever(EquipmentType.ARMOR_OUTER, filter,
                                                    ScreenGouseiSelect.SetListingItem));
            addTab("ボトム", new EquipmentAllRetriever(EquipmentType.ARMOR_PANTS, filter,
                                                    ScreenGouseiSelect.SetListingItem));
            addTab("インナ", new EquipmentAllRetriever(EquipmentType.ARMOR_INNER, filter,
                                                    ScreenGouseiSelect.SetListingItem));
        }
        else {
            // ベースが選んである素材選択
            NoButtonFilter = eq => true; // 合成選択などの場合は製作に使われている不許可フィルタを無効
            // Ids of the current base and of every existing material are packed into an int array
            // that each toggle retriever receives along with its tab's equipment type.
            List<int> used_equips = new List<int>();
            if (ScreenGouseiSelect.BaseEquipment != null) used_equips.Add(ScreenGouseiSelect.BaseEquipment.id);
            foreach (SysaTra.APIRespEquipment e in ScreenGouseiSelect.MaterialEquipments)
            {
                used_equips.Add(e.id);
            }
            int[] a = (int[]) Builtins.array(typeof(int), used_equips);

            // All seven tabs share this one settings object, so a toggle in any tab updates the
            // same selectEquips, and every row reads its state back through isSelected.
            EquipmentRetrieverToggle.CallbackSetting s = new EquipmentRetrieverToggle.CallbackSetting();
            s.setEnabledColor (210, 240, 50, 105, 120, 25);
            s.setDisabledColor(125, 240, 50, 125, 240, 50);
            s.predicator = isSelected;
            s.buttonCallback = onToggle;
            s.enabledLabel = "非選択";
            s.disabledLabel = "選択";

            addTab("斬撃", new EquipmentRetrieverToggle(EquipmentType.WEAPON_ASSASSIN, a, s,
                                                         ScreenGouseiSelect.SetListingItem));
            addTab("射撃", new EquipmentRetrieverToggle(EquipmentType.WEAPON_HITMAN, a, s,
                                                         ScreenGouseiSelect.SetListingItem));
            addTab("掴撃", new EquipmentRetrieverToggle(EquipmentType.WEAPON_GRAPPLER, a, s,
                                                         ScreenGouseiSelect.SetListingItem));
            addTab("アクセ", new EquipmentRetrieverToggle(EquipmentType.ARMOR_ACCESSORY, a, s,
                                                         ScreenGouseiSelect.SetListingItem));
            addTab("アウタ", new EquipmentRetrieverToggle(EquipmentType.ARMOR_OUTER, a, s,
                                                         ScreenGouseiSelect.SetListingItem));
            addTab("ボトム", new EquipmentRetrieverToggle(EquipmentType.ARMOR_PANTS, a, s,
                                                         ScreenGouseiSelect.SetListingItem));
            addTab("インナ", new EquipmentRetrieverToggle(EquipmentType.ARMOR_INNER, a, s,
                                                         ScreenGouseiSelect.SetListingItem));

            // 選択完了部分
            Flow.tabWindow().enableCompositionFooter("素材追加", materialSelectFinished);
        }

        // The string matches the name of the finish coroutine below.
        initAtOpen("finish");
    }

    /// <summary>
    /// Materials are added in tap order, and AddMaterialHandler still drops any that go past
    /// ScreenGouseiSelect's capacity.
    /// </summary>
    void materialSelectFinished() {
        foreach (SysaTra.APIRespEquipment e in selectEquips)
        {
            ScreenGouseiSelect.AddMaterialHandler(e);
        }
        gotoNextScreen();
    }

    // 選択決定
    public IEnumerator finish()
    {
        // When SelectedData is not equipment, no handler is called, but the screen still moves on.
        SysaTra.APIRespEquipment eq = this.SelectedData as SysaTra.APIRespEquipment;
        if (eq != null)
        {
            // Runs the handler that ScreenGouseiSelect registered for a base or material pick,
            // once, and then clears it.
            ScreenGouseiSelect.SelectEquipment(eq);
        }
        // Set on every exit through finish, even when nothing was picked.
        ScreenGouseiSelect.OpenLastTabOnStart = true;
        gotoNextScreen();
        yield return null;
    }

    public IEnumerator tutorialSelBase()
    {
        // The UI is disabled first; after a one-second wait the script gousei3-2 runs, and the
        // coroutine ends once TutorialBase stops reporting busy.
        TutorialBase.DisableUI();
        // HACK:TUTORIAL補正１：なんとなくロード時間を稼いだ感じがします
        int n = 1;
        if (n > 0)
            yield return new WaitForSeconds(n);

        TutorialBase.Start("gousei3-2");
        while (TutorialBase.IsBusy())
            yield return null;
    }

    public IEnumerator tutorialSelMaterial()
    {
        // Same sequence as tutorialSelBase, but with a two-second wait and the script gousei4-2.
        TutorialBase.DisableUI();
        // HACK:TUTORIAL補正２：なんとなくロード時間を稼いだ感じがします
        int n = 2;
        if (n > 0)
            yield return new WaitForSeconds(n);

        TutorialBase.Start("gousei4-2");
        while (TutorialBase.IsBusy())
            yield return null;
    }
}
