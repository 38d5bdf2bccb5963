/*
 * Runs the gacha presentation by loading the GachaMain prefab and configuring it, with a separate
 * scripted flow during the tutorial. In normal play the settings come from
 * ScreenShop.LastSelectedGacha. Once playback ends, PlayEndHandler builds one second-popup entry
 * per prize from the static LastGachaDoResponse. In the tutorial the reward comes from
 * ScreenShop.TutorialItem and tutorial scripts start from the popup callbacks; the coroutine waits
 * for the second popup before switching to shop_gacha.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class ScreenGachaEnsyutu : ScreenBinder
{
    /// <summary>
    /// Shared static, read by PlayEndHandler and by ScreenGachaResult, which goes home when it is
    /// null.
    /// </summary>
    [NonSerialized]
    public static SysaTra.APIRespGatyaDo LastGachaDoResponse;

    public ScreenGachaEnsyutu()
    {
    }

    public override void Open()
    {
        if (TutorialBase.IsInTutorial()) base.StartCoroutine(this.tutorialMain()); else base.StartCoroutine(this.main());
    }

    IEnumerator main()
    {
        MainState state = new MainState();
        GatyaMaster gacha = ScreenShop.LastSelectedGacha;
        // Without a selected gacha there is nothing to present, so the user is sent home.
        if (gacha == null) {
            base.goHome();
            yield break;
        }
        GameObject o = base.Flow.loadResource("UI/gacha/GachaMain");
        state.gachaMain = o.GetComponent<GachaMain>();
        if (!(state.gachaMain != null)) throw new AssertionFailedException("c != null");
        state.gachaMain.PreMainText = gacha.name;
        state.gachaMain.LevelUp = 0;
        // If int.Parse rejects popup (null, empty or non-numeric), the popup id resets to 0 and
        // the 3D prefab to an empty string, so production is used only when popup parses.
        try {
            state.gachaMain.Using1stPopupID = int.Parse(gacha.popup);
            state.gachaMain.Using3DPrefab = gacha.production;
        }
        catch (System.Exception) {
            state.gachaMain.Using1stPopupID = 0;
            state.gachaMain.Using3DPrefab = string.Empty;
        }
        state.gachaMain.NextScreen = base.getNextScreenName();
        state.gachaMain.BackScreen = base.Flow.getScreenOption("prev");
        state.gachaMain.OkButtonText1stPop = "ガチャる";
        state.gachaMain.BackButtonText1stPop = "戻る";
        // Only the state object is captured, and the handler reaches this GachaMain through it
        // later.
        state.gachaMain.setPlayEndHandler(new PlayEndHandler(state).Invoke);
        yield return null;
    }

    public override void Close()
    {
        return;
    }

    IEnumerator tutorialMain()
    {
        TutorialState state = new TutorialState();
        state.reward = ScreenShop.TutorialItem;
        // The tutorial needs a reward to show, so a missing one stops the flow with an assertion.
        if (state.reward == null) throw new AssertionFailedException("reward != null");
        GameObject o = base.Flow.loadResource("UI/gacha/GachaMain");
        GachaMain gachaMain = o.GetComponent<GachaMain>();
        if (!(gachaMain != null)) throw new AssertionFailedException("c != null");
        gachaMain.PreMainText = "練習ガチャ";
        gachaMain.Using1stPopupID = 0;
        gachaMain.Using3DPrefab = "UI/gacha/Gacha3DRoot";
        gachaMain.NextScreen = base.getNextScreenName();
        gachaMain.BackScreen = base.Flow.getScreenOption("prev");
        gachaMain.OkButtonText1stPop = "ガチャる";
        gachaMain.BackButtonText1stPop = "戻る";
        gachaMain.Thumb = state.reward.master.thumb;
        UIItemUtil.setRareIcon(gachaMain.RareIcon, (int)state.reward.master.rare);
        gachaMain.GetTitle = new StringBuilder("装備「").Append(state.reward.master.name).Append("」").ToString();
        gachaMain.GetMainText = new StringBuilder("をゲット!(LV:").Append(state.reward.level).Append(")").ToString();
        state.secondPopupShown = false;
        // All UI is disabled first; the first-popup init later re-enables only
        // GachaFree/ButtonB/ButtonB.
        TutorialBase.DisableUI();
        gachaMain.UI1stPopInit = this.onFirstPopupInit;
        gachaMain.UI1stPopEnd = this.onFirstPopupEnd;
        gachaMain.UI2ndPopInit = new SecondPopupInitHandler(state).Invoke;
        // Keeps the screen alive until the second popup has opened and the tutorial script started
        // there is no longer busy, then leaves for the gacha shop.
        while (!state.secondPopupShown || TutorialBase.IsBusy()) {
            yield return null;
        }
        SystemProgram.ChangeAlmighty("shop_gacha");
    }

    internal void onFirstPopupInit()
    {
        TutorialBase.DisableUIWithout("GachaFree/ButtonB/ButtonB");
        TutorialBase.Start("mod1-gacha3-2");
    }

    internal void onFirstPopupEnd()
    {
        TutorialBase.Term();
    }

    [Serializable]
    internal class MainState
    {
        internal GachaMain gachaMain;
        public MainState()
        {
        }
    }

    [Serializable]
    internal class TutorialState
    {
        internal SysaTra.APIRespEquipment reward;
        internal bool secondPopupShown;
        public TutorialState()
        {
        }
    }

    [Serializable]
    internal class PlayEndHandler
    {
        internal ScreenGachaEnsyutu.MainState state;
        public PlayEndHandler(ScreenGachaEnsyutu.MainState state)
        {
            this.state = state;
        }

        public void Invoke()
        {
            // Each equipment prize's label is num minus the equipment prizes still after it, over
            // num_max. Example: num 10, num_max 50 and three equipment prizes. equipToto starts at
            // 3 and drops to 2, 1, 0, giving 8/50, 9/50 and 10/50 in prize order.
            int unkCount = ScreenGachaEnsyutu.LastGachaDoResponse.equip.num;
            int maxCount = ScreenGachaEnsyutu.LastGachaDoResponse.equip.num_max;
            int equipToto = 0;
            for (int i = 0, j = ScreenGachaEnsyutu.LastGachaDoResponse.prizes.Length; i < j; i = checked(i + 1)) {
                if (ScreenGachaEnsyutu.LastGachaDoResponse.prizes[i].isEquipment) equipToto = checked(equipToto + 1);
            }
            for (int k = 0, l = ScreenGachaEnsyutu.LastGachaDoResponse.prizes.Length; k < l; k=checked(k+1)) {
                GachaMain.Pop2ndSetting pop2 = this.state.gachaMain.newPop2ndSetting();
                pop2.setupForRewards(ScreenGachaEnsyutu.LastGachaDoResponse.prizes[k]);
                if (ScreenGachaEnsyutu.LastGachaDoResponse.prizes[k].isEquipment) {
                    equipToto = checked(equipToto - 1);
                    pop2.topRightText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(checked(unkCount - equipToto), "/"), maxCount);
                }
                else {
                    pop2.topRightText = string.Empty;
                }
            }
        }
    }

    [Serializable]
    internal class SecondPopupInitHandler
    {
        internal ScreenGachaEnsyutu.TutorialState state;
        public SecondPopupInitHandler(ScreenGachaEnsyutu.TutorialState state)
        {
            this.state = state;
        }

        public void Invoke()
        {
            TutorialBase.Start("gacha4", state.reward.master.name);
            state.secondPopupShown = true;
        }
    }
}
