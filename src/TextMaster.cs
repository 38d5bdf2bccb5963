/*
 * Holds one text id's Japanese and English strings in the attribute store. TextMasterField looks
 * records up by id and reads only text_ja.
 */
using UnityEngine;

[System.Serializable]
public class TextMaster : MasterDataWithID {
    public string text_ja
    {
        get { return (string)__getattr("text_ja",string.Empty); }
        set { __setattr("text_ja",value); }
    }
    
    public string text_en
    {
        get { return (string)__getattr("text_en",string.Empty); }
        set { __setattr("text_en",value); }
    }
    
    public override void load(JsonValueGetter jData)
    {
        base.load(jData);
        text_ja = jData.getString("text_ja");
        text_en = jData.getString("text_en");
    }
}
