/*
 * Runs evolution synthesis on the pair picked in ScreenEvoGousei, using the first item as the base
 * and the second as the only sub material. Open packs them with the confirm-popup builder and the
 * prefab into a RoutineParam for mainRoutine. After synthesis the response is kept in
 * CompositionDoResponse and SelectedPair is cleared.
 */
using System;
using Boo.Lang;

using MobageUnityLib;
using SysaTra;

[Serializable]
public class ScreenEvoGouseiMain : ScreenGouseiMainBase {
    public ScreenEvoGouseiMain(){
    }
    // 進化合成結果はscreen間での受け渡し用の一時変数
    [NonSerialized]
    public static APIRespCompositionDo CompositionDoResponse;
    public override void Open(){
		// Expects SelectedPair to hold two items, which ScreenEvoGousei checks before moving on.
		APIRespEquipment[] pair = ScreenEvoGousei.SelectedPair;
		APIRespEquipment bmat = pair[0];

		List<APIRespEquipment> submat_l = new List<APIRespEquipment>();
		submat_l.Add(pair[1]);
        RoutineParam param = new RoutineParam();
        param.@base = bmat;
        param.subs = submat_l;
        param.confirmPopCreator = createConfirmPop;
        // Clearing SelectedPair here stops a later Open from reusing this pair.
        param.postCompositionMethod = p =>{
            CompositionDoResponse = p;
            ScreenEvoGousei.SelectedPair = null;
        };
        param.prefab = "UI/gacha/EvoGouseiMain";
        param.evoCompositMode = true; //進化合成モードに切り替え

		StartCoroutine(
                mainRoutine(param)
        );
    }
    public override void Close(){
    }

	/// 合成する前に確認するポップアップ
	PopupBoard createConfirmPop(RoutineParam param,APIRespCompositionCheck reqback){
        // The text lists both materials' names with attack and defence, the resulting equipment's
        // name from the check response's equipUpdate.master, the player's gold, and the check's
        // money as the cost.
        var bmat = param.@base;
        var submat_l = param.subs;
	
        var resp = reqback.equipUpdate;
        
        var pop = Flow.openPopupBoard();
        pop.Title = "進化合成を始めます";
        pop.Text = new System.Text.StringBuilder().Append("装備:").Append(bmat.item_name).Append("\n").ToString();
        pop.Text += new System.Text.StringBuilder().Append("ATK:").Append(bmat.attack).Append(" DEF:").Append(bmat.defence).Append("\n");
        pop.Text += new System.Text.StringBuilder().Append("装備:").Append(submat_l[0].item_name).Append("\n").ToString();
        pop.Text += new System.Text.StringBuilder().Append("ATK:").Append(submat_l[0].attack).Append(" DEF:").Append(submat_l[0].defence).Append("\n");
        pop.Text += "\n";
        var @userData = UserData.Instance();
        var equipData = resp.master;
        pop.Text += new System.Text.StringBuilder().Append("合成装備:").Append(equipData.name).Append("\n");
        pop.Text += new System.Text.StringBuilder().Append("所持金:").Append(@userData.gold).Append("\n");
        pop.Text += new System.Text.StringBuilder().Append("合成費用:").Append(reqback.money).Append("\n");
        return pop;
    }
}
