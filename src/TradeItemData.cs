/*
 * Describes a traded item as an item master id and a quantity that defaults to one. Equals
 * compares ids only, against another TradeItemData or an item list element, so quantities are
 * ignored.
 */
using System;

[System.Serializable]
public class TradeItemData {
	#region private member
	public int id;
	public int num;
	#endregion
	#region initialization
	public TradeItemData (int _id) {
		this.id = _id;
		this.num = 1;
	}
	public TradeItemData (int _id, int _num) {
		this.id = _id;
		this.num = _num;
	}
	public TradeItemData (SysaTra.APIRespItemListGetElement data) {
		this.id = (int)data.master_id;
		this.num = data.num;
	}
	#endregion
	public override bool Equals (object o)
	{
		TradeItemData td = o as TradeItemData;
		if(td!=null) return td.id==this.id;
		SysaTra.APIRespItemListGetElement ue = o as SysaTra.APIRespItemListGetElement;
		if(ue!=null) return ue.master_id==this.id;
		return false;
	}
	public ItemMaster master {
		get {
			// The checked cast throws OverflowException for a negative id instead of wrapping it
			// to a large uint.
			return MasterDB.getItemMaster (checked((uint)this.id));
		}
	}
}
