/*
 * Holds the equipment picked for selling and serves it as shop rows in insertion order. Callers
 * add, remove and clear entries. add refuses null and anything Contains already finds, so each
 * equipment appears at most once.
 */
using System;
using Boo.Lang;

[System.Serializable]
public class SellEquipmentContainer : ShopRetriever {
	#region private member
	/// <summary>
	/// Protected, so subclasses can reach the list directly and bypass add's duplicate check.
	/// </summary>
	protected List<SysaTra.APIRespEquipment> equips;
	#endregion
	
	#region initialization
	public SellEquipmentContainer () {
		this.equips = new List<SysaTra.APIRespEquipment>();
	}
	#endregion
	
	#region implements
	public override object[] getData(){
		List<object> result = new List<object>();
		foreach(SysaTra.APIRespEquipment e in this.equips){
			result.Add(e as object);
		}
		return result.ToArray();
	}
	
	public override WindowChild.CType itemType (object data)
	{
		SysaTra.APIRespEquipment e = data as SysaTra.APIRespEquipment;
		// Anything that is not equipment renders as a blank row.
		if(e!=null) return WindowChild.CType.EQUIP;
		return WindowChild.CType.BLANK;
	}
	
	public override void setItem(WindowChild item, object data){
		SysaTra.APIRespEquipment e = data as SysaTra.APIRespEquipment;
		if(e==null) return;
		UIItemUtil.setSellEquipment(item, e);
	}
	#endregion
	
	#region public func
	//--------------------------------------------------------------------------------
	public void add(SysaTra.APIRespEquipment e){
		// Contains relies on APIRespEquipment's equality, so whether two responses for the same
		// equipment count as duplicates depends on how that type defines Equals.
		if(e!=null && !this.equips.Contains(e)) this.equips.Add (e);
	}
	
	//--------------------------------------------------------------------------------
	public void clear(){
		ExtensionModule.ClearAndTrim(this.equips);
	}
	
	//--------------------------------------------------------------------------------
	public void remove(SysaTra.APIRespEquipment e){
		this.equips.Remove(e);
	}
	
	//--------------------------------------------------------------------------------
	public bool contains (object o)
	{
		SysaTra.APIRespEquipment e = o as SysaTra.APIRespEquipment;
		// Objects that are not equipment, including null, return false without the list being
		// searched.
		return e!=null && this.equips.Contains(e);
	}
	
	//--------------------------------------------------------------------------------
	public SysaTra.APIRespEquipment[] all(){
		// Returns a new array, so changing it leaves the container untouched.
		return this.equips.ToArray ();
	}

	public int Count{ get{ return this.equips.Count; }}
	#endregion
}
