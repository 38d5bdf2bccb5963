using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SysaTra;


[System.Serializable]
public partial class UIBeforeSetting : NMHBehaviour
{
    /// <summary>
    /// Screen names this screen changes to.
    /// </summary>
    static class SyretixScreenName
    {
        public const string SyretixShop = "shop_gacha";
        public const string SyretixPvpSelect = "pvp_select";
    }

    /// <summary>
    /// The item list onNotEnoughCost fetched; GetHealItems reads it.
    /// </summary>
    private APIRespItemListGet itemList;

    /// <summary>
    /// Lazy iterator, so itemList is read only when the caller enumerates. Empty if no item matches
    /// HEAL_ITEM_ID.
    /// </summary>
    public IEnumerable<APIRespItemListGetElement> GetHealItems()
    {
        foreach(APIRespItemListGetElement item in itemList.itemList)
        {
            if ((int)item.master_id == HEAL_ITEM_ID)
                yield return item;
        }
    }


}
