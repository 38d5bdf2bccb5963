/*
 * Shows a seven-day login bonus calendar: Awake sets each day's item icon from master data, and
 * setToday marks earlier days as received, moves the markers to the given day, and writes the
 * reward text.
 */
using System;

using UnityEngine;

using Boo.Lang.Runtime;

[Serializable]
public class LoginBonusMain : MonoBehaviour {
	/// <summary>
	/// Sets the size of the three per-day arrays and the loop count in Awake; arrays set in the
	/// Inspector must have at least this many entries.
	/// </summary>
	[NonSerialized]
	protected static int DAY_MAX = 7;
	
	public GameObject button;
	public GameObject topDepth;
	public GameObject today;
	public GameObject getMark;	
	public GameObject[] getMarks = new GameObject[DAY_MAX];
	public GameObject[] icons = new GameObject[DAY_MAX];
	public GameObject[] days = new GameObject[DAY_MAX];
	public GameObject textMessage;

	/// <summary>
	/// Day i+1 in master data matches index i, e.g. index 0 reads day 1.
	/// </summary>
	public void Awake (){
		for(int i=0; i<DAY_MAX; ++i) {
				getMarks[i].SetActiveRecursively(false);										//全て非表示
				LoginBonusMaster lbm = MasterDB.getLoginBonusMaster((uint)(i+1));
				// Days with item ID 0, or with no master data, keep their existing icon.
				if (lbm != null && lbm.item_master_id != 0) {
					ItemMaster im = MasterDB.getItemMaster(lbm.item_master_id);
					if (im != null) {
						ExtensionModule.SetSpriteImage(icons[i].GetComponent<UISprite>(), im.thumb);	//画像をセットする
					}
				}
		}
	}
	
	/// <summary>
	/// day is 1-based and must be from 1 to 7, because it indexes days[day-1].
	/// </summary>
	public void setToday(int day) {
		LoginBonusMaster lbm = MasterDB.getLoginBonusMaster((uint)day);
		// Missing master data for the day throws instead of showing a blank reward.
		if (lbm == null) throw new AssertionFailedException("lbm != null");
		
		var hasItemValue = (lbm.item_master_id != 0);
		// Only the days before today are marked; e.g. day 3 shows getMarks[0] and getMarks[1].
		for(int i=0; i<(day-1); ++i) getMarks[i].SetActiveRecursively(true);			//対象日以外の既得表示
		
		if(getMark != null) {
			// getMark and today are optional and are placed at the current day's slot only if they
			// are set.
			getMark.transform.localPosition = days[day-1].transform.localPosition;		//マークのポジションを整える
		}
		
		if(today != null) {
			today.transform.localPosition = days[day-1].transform.localPosition;
		}

		if(textMessage != null) {
			// The GP and LB$ lines always appear; the item line is added only when the day has an
			// item.
			String text = "連続ログイン" + day + "日目のボーナスとして\nGP:" + lbm.gatya_pt + " が付与されました。\nLB$:" + lbm.gold + " が付与されました。";
			if (hasItemValue) {
				var im = MasterDB.getItemMaster(lbm.item_master_id);
				var name = MasterDBUtil.GetMasterTextJa((int)(im.name_tmid));
				text = text + "\n" + name + " が" + lbm.item_num + " 個付与されました。";
			}

			NMHLabel st = textMessage.GetComponent<NMHLabel>();
			st.text = text;
		}
	}
}
