/*
 * Lists candidate pairs for evolution synthesis; when onSelect gets exactly two items they are
 * kept in SelectedPair for the next screen, and any other selection reloads the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class ScreenEvoGousei : ScreenItemSelectBase {
    public ScreenEvoGousei(){
    }
    // 選択装備ペアはscreen間での受け渡し用の一時変数
    [NonSerialized]
    public static SysaTra.APIRespEquipment[] SelectedPair;
    
    public override void Open(){
        addTab("進化合成選択",new EvoCompositionRetriever());
        initAtOpen("onSelect");
    }

    public IEnumerator onSelect(){
        SelectedPair = SelectedData as SysaTra.APIRespEquipment[];
        if ( SelectedPair != null && SelectedPair.Length == 2){
            gotoNextScreen();
        }else{
            // ペアが選ばれていなければ画面更新
            reload();
        }
        yield break;
    }
}
