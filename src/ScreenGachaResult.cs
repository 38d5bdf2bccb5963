/*
 * Routes away as soon as it opens: home when no gacha response is stored, otherwise to the next
 * screen. gotoGachaShop records tab index 2 as ScreenShop's last viewed tab before switching to
 * shop_gacha.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ScreenGachaResult : ScreenBinder
{
    public ScreenGachaResult()
    {
    }

    public override void Open()
    {
        SysaTra.APIRespGatyaDo apiresp = ScreenGachaEnsyutu.LastGachaDoResponse;
        if (apiresp == null) base.goHome(); else base.gotoNextScreen();
    }

    private void setUnknownParameter(PopupBoard pop)
    {
        // Fills sub-texts 0 through 3 with question marks.
        pop.SetSubText(0, "???");
        pop.SetSubText(1, "???");
        pop.SetSubText(2, "???");
        pop.SetSubText(3, "???");
    }

    public override void Close()
    {
    }

    internal void gotoGachaShop()
    {
        ScreenItemSelectBase.SetLastViewedTabIndex(typeof(ScreenShop), 2);
        SystemProgram.ChangeAlmighty("shop_gacha");
    }

    internal void gotoNext()
    {
        ScreenGachaResult b = this;
        b.gotoNextScreen();
    }
}
