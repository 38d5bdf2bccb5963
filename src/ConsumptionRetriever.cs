/*
 * Lists every item master whose buy_price_r is nonzero, ordered by osusume, and shows each row
 * with the quantity the player holds. The quantity comes from the itemInfos array passed to the
 * constructor. getData builds the rows from MasterDB alone, and setItem looks up each row's held
 * count.
 */
using System;
using Boo.Lang;

[System.Serializable]
public class ConsumptionRetriever : ShopRetriever {
	#region private member
	private SysaTra.APIRespItemListGetElement[] itemInfos;
	#endregion
	
	#region initializer
	public ConsumptionRetriever (SysaTra.APIRespItemListGetElement[] itemInfos) {
		this.itemInfos = itemInfos;
	}
	#endregion
	
	#region implements
	public override object[] getData(){
		List<ItemMaster> list = new List<ItemMaster>();
		foreach(MasterData md in MasterDB.fetchData (typeof(ItemMaster), delegate(MasterData m) {return ((ItemMaster)m).buy_price_r!=0;})){
			list.Add((ItemMaster)md);
		}
		
		// Sorts ascending by osusume through subtraction. For example, values 3 and 7 compare as
		// -4, so 3 comes first.
		list.Sort(delegate(ItemMaster a, ItemMaster b) {return a.osusume - b.osusume;});
		
		List<object> result = new List<object>();
		foreach (ItemMaster im in list) {
			result.Add(im as object);
		}
		return result.ToArray();
	}
	
	public override void setItem(WindowChild item, object data){
		ItemMaster im = data as ItemMaster;
		if(im==null) return;
		
		int num = 0;
		if(this.itemInfos!=null){
			foreach(SysaTra.APIRespItemListGetElement e in this.itemInfos){
				// The loop does not break, so when several entries share a master_id the last
				// one's num is used. When nothing matches, num stays 0.
				if(e.master_id==im.id) num =  e.num;
			}
		}
		UIItemUtil.setConsumptionItem(item, im, num);
	}
	
	public override string noDataMessage (){
		return "所持しているアイテムがありません";
	}
	#endregion
}
