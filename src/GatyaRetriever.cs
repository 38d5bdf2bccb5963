/*
 * Builds the shop's gacha list once, at construction. Each gacha master is paired with its shop
 * info and, for ticket gachas, the ticket item the player holds, then grouped by group_id. Each
 * group is sorted by group_priority and only its first available entry is kept, so a group shows
 * at most one gacha. The kept entries are ordered by group id into _gatyaList. getData exposes
 * their masters, and setItem finds the matching entry again to decide how to draw the row.
 */
using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class GatyaRetriever : ShopRetriever {
	#region public function
	[System.Serializable]
	public class GatyaData{
		public GatyaMaster master;
		public SysaTra.APIRespShopItemInfo info;
		public SysaTra.APIRespItemListGetElement ticket;
		public GatyaData(GatyaMaster master, SysaTra.APIRespShopItemInfo info, SysaTra.APIRespItemListGetElement ticket){
			this.master = master;
			this.info = info;
			this.ticket = ticket;
		}
		/// <summary>
		/// Checks run in order. Info that is present but not available blocks the gacha. A ticket
		/// gacha then depends only on held tickets and skips the stock check. A limited gacha needs
		/// positive stock, so a limited gacha with no info reads a count of 0 and is unavailable.
		/// </summary>
		public bool isAvailable{ get{
				if (this.info != null && !this.info.available) // シリアル不足
					return false;
				if (this.master.isTicketGatya) // チケット枚数0枚なら利用不可
					return this.availableTicketNum > 0;
				if (this.isLimited) // 在庫制連ガチャ
					if (this.availableCount <= 0) // 在庫0個
						return false;
				return true;
			}}
		public int priority{ get {return (int)master.group_priority; }} // グループ優先度
		public int group_id{ get {return (int)master.group_id; }} // グループ ID
		public bool isLimited{ get {return (int)master.b_num > 0; }} // 限定ガチャなら true
		public int availableCount{ get {return this.info==null?0:this.info.num; }} // 限定ガチャの場合の残数
		public int availableTicketNum{ get {return this.ticket==null?0:this.ticket.num; }} // チケットによるガチャの場合の残り枚数
		/// <summary>
		/// Matches another GatyaData or a bare GatyaMaster that has the same master id. Anything
		/// else, including null, is unequal.
		/// </summary>
		public override bool Equals (object o)
		{
			GatyaRetriever.GatyaData gd = o as GatyaRetriever.GatyaData;
			if(gd!=null) return gd.master.id==this.master.id;
			GatyaMaster gm = o as GatyaMaster;
			if(gm!=null) return gm.id==this.master.id;
			return false;
		}
	}
	#endregion
	
	#region private member
	/// <summary>
	/// Maps each group_id to that group's entries. It is filled by addGatyaData and read only while
	/// the constructor runs.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, List<GatyaRetriever.GatyaData>> _group;
	
	/// <summary>
	/// Holds at most one entry per group, and is the list that getData and setItem both work from.
	/// </summary>
	private GatyaRetriever.GatyaData[] _gatyaList;
	#endregion
	
	#region initialization
	public GatyaRetriever(SysaTra.APIRespShopItemInfo[] gatyaInfos, SysaTra.APIRespItemListGetElement[] itemInfos) {
		this._group = new System.Collections.Generic.Dictionary<int, List<GatyaData>>();
		
		foreach (GatyaMaster m in MasterDBUtil.FetchGatyaMasterAll()) {
			SysaTra.APIRespShopItemInfo info = this.getGatyaInfo(gatyaInfos, (int)m.id);
			SysaTra.APIRespItemListGetElement ticket = this.getGatyaTicket(itemInfos, m);
			
			this.addGatyaData(m, info, ticket);
		}
		
		// Sorts each group by ascending priority. For example, priorities 2 and 5 compare as -3,
		// so the lower value becomes the group's top candidate.
		foreach (List<GatyaData> list in this._group.Values) {
			list.Sort (delegate(GatyaRetriever.GatyaData a, GatyaRetriever.GatyaData b) {
				return a.priority - b.priority;
			});
		}
		
		List<GatyaRetriever.GatyaData> top = new List<GatyaRetriever.GatyaData>();
		foreach(List<GatyaRetriever.GatyaData> list in this._group.Values){ // グループ優先度でソート済みのもの
			foreach(GatyaRetriever.GatyaData gd in list){
				// A group whose entries are all unavailable adds nothing here, so it disappears
				// from the list.
				if(gd.isAvailable){ // 利用可能なら一番上のものを格納する
					top.Add(gd);
					break;
				}
			}
		}
		
		List<GatyaRetriever.GatyaData> sortedlist = top.Sort(delegate(GatyaRetriever.GatyaData a, GatyaRetriever.GatyaData b) {
			return a.group_id - b.group_id; // グループ ID でソート
		});
		
		this._gatyaList = sortedlist.ToArray();
	}
	
	//--------------------------------------------------------------------------------
	private SysaTra.APIRespShopItemInfo getGatyaInfo(SysaTra.APIRespShopItemInfo[] gatyaInfos, int gid) {
		foreach(SysaTra.APIRespShopItemInfo ud in gatyaInfos) {
			if(ud.master_id==gid) return ud;
		}
		return null;
	}
	/// <summary>
	/// Only ticket gachas look up a ticket. The ticket is the held item whose master_id equals the
	/// gacha's consume_value.
	/// </summary>
	private SysaTra.APIRespItemListGetElement getGatyaTicket(SysaTra.APIRespItemListGetElement[] itemInfos, GatyaMaster gm) {
		if(!gm.isTicketGatya) return null;
		foreach(SysaTra.APIRespItemListGetElement ud in itemInfos){
			if(ud.master_id==gm.consume_value) return ud;
		}
		return null;
	}

	//--------------------------------------------------------------------------------
	private void addGatyaData(GatyaMaster m, SysaTra.APIRespShopItemInfo info, SysaTra.APIRespItemListGetElement ticket) {
		uint gid = m.group_id;
		if (!this._group.ContainsKey ((int)gid))
			this._group [(int)gid] = new List<GatyaData>();
		
		// A master id already present in the group is skipped, so a repeated master keeps its
		// first info and ticket.
		if (!GatyaRetriever.contains (this._group [(int)gid], m))
			this._group [(int)gid].Add (new GatyaData(m, info, ticket));
	}
	
	#endregion
	
	#region private static utility
	private static bool contains(List<GatyaRetriever.GatyaData> list, GatyaMaster m) {
		if(m==null) return false;
		foreach (GatyaData d in list) {
			if (d.master.id == m.id)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Searches only the filtered list, so a master that was not its group's top entry yields null
	/// and setItem draws nothing.
	/// </summary>
	private GatyaRetriever.GatyaData findGatyaData(GatyaMaster m) {
		if(m==null) return null;
		foreach(GatyaRetriever.GatyaData d in this._gatyaList) 
			if(d.master.id==m.id) return d;
		return null;
	}
	#endregion
	
	#region implements
	public override object[] getData(){
		List<object> result = new List<object>();
		foreach(GatyaRetriever.GatyaData d in this._gatyaList) {
			result.Add(d.master as object);
		}
		return result.ToArray();
	}
	
	public override void setItem(WindowChild item, object data){
		GatyaMaster m = data as GatyaMaster;
		if(m==null) return;
		GatyaRetriever.GatyaData gd = this.findGatyaData(m);
		if(gd==null) return;
		// Ticket gachas show the held ticket count with the ticket label. Limited gachas show
		// remaining stock, and all others use the plain gacha row.
		if(gd.master.isTicketGatya){
			UIItemUtil.setLimitedGatyaItem(item, m, gd.availableTicketNum, "チケット{0}枚");
		}else{
			if(gd.isLimited)
				UIItemUtil.setLimitedGatyaItem(item, m, gd.availableCount);
			else
				UIItemUtil.setGatyaItem(item, m);
		}
	}
	#endregion
}
