/*
 * Opens a popup reporting a finished composition. The coroutine started in Open reads the response
 * ScreenEvoGouseiMain stored in a static field, plays the completion sound and names the new
 * equipment with its attack and defence. Only the popup's OK button advances to the next screen.
 */
using System;
using System.Text;
using System.Collections;
using UnityEngine;
using LitJson;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class ScreenEvoGouseiResult : ScreenBinder
{
    public ScreenEvoGouseiResult()
    {
    }

    public override void Open()
    {
        base.StartCoroutine(this.main());
    }

    public override void Close()
    {
    }

    IEnumerator main()
    {
        SysaTra.APIRespCompositionDo compo = ScreenEvoGouseiMain.CompositionDoResponse;
        // With no stored response, nothing is shown and no navigation happens.
        if (compo != null) {
            SoundTable.play_compositionComplete();
            SysaTra.APIRespEquipment equip = compo.equip;
            SysaTra.APIRespEquipUpdate equipUpdate = compo.equipUpdate;
            PopupBoard pop = base.Flow.openPopupBoard();
            pop.Title = "合成結果";
            pop.Text = (new StringBuilder()).Append(equip.item_name).Append("を\n入手しました\n").ToString();
            pop.Text = RuntimeServices.op_Addition(pop.Text, new StringBuilder("ATK:").Append(equip.attack).Append(" DEF:").Append(equip.defence).ToString());
            pop.SetButton(0, "OK", delegate {
                this.gotoNextScreen();
            });
        }
        yield return null;
    }
}
