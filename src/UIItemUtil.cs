/*
 * Fills list-row widgets (WindowChild) with titles, subtitles, body text, icons and button sounds
 * for equipment, players, friends, rankers, collections, gacha entries, consumables, gifts, trades
 * and logs. Each public setter takes an API response or master record and writes it straight into
 * the row; shorter overloads fill in default arguments and pass the call on to the fullest one.
 * Lookups come from MasterDB text and level tables and from the UserData and CurrentUIData
 * singletons. Avatar pictures load asynchronously through AvatarImageDownloader, so they can
 * appear after the setter has returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 作成した各項目リストビュー表示アイテム作成のためのUtil
/// 各種マスターデータ参照読み込みあり
/// </summary>
[Serializable]
public class UIItemUtil
{
	
	/// <summary>
	/// Indexed by the integer value of EquipmentType; element 0 is also the fallback for values
	/// outside the table.
	/// </summary>
	[NonSerialized]
	protected static string[] EquipmentTypeNameTable = new string[] {
		"??", "??", "斬撃", "射撃", "掴撃", "アクセサリー", "アウター", "ボトムズ", "インナー", "必殺技"
	};
	[NonSerialized]
	public static string CURRENCY_UNIT="モバコイン";
	/// <summary>
	/// Bounds-checks the enum value against the table, so an unknown type cannot throw. For
	/// example, a type of 3 returns element 3, while 12 or -1 returns element 0.
	/// </summary>
	public static string EquipmentTypeName(EquipmentType type){
		if (0 <= (int) type && (int) type < EquipmentTypeNameTable.Length)
		{
			int index = (int) type;
			return EquipmentTypeNameTable[index];
		}
		return EquipmentTypeNameTable[0];
	}

	/// <summary>
	/// Placeholder row built from a bare id. A negative id means an empty slot and gets the "無し"
	/// texts. Any other id gets a generated name, a fixed icon and a fixed 50% slider.
	/// </summary>
	public static void setItem(WindowChild c, int itemID, string omake){
		if (itemID < 0) {
			c.Title = "無し";
			c.Subtitle = omake;
			c.BodyText = "無し";
		} else {
			c.IconSprite.SetSpriteImage("icon_atk");
			c.Title = "ITEM" + itemID;
			c.Subtitle = omake;
			c.BodyText = "アイテム" + itemID + "についての説明";
			c.PercentageText = "50%";
			c.setPercentageSliderValue(0.5f);
		}
		c.setButtonSound(0, SoundTable.getAimai2());
	}

	public static void setItem(WindowChild c, SysaTra.APIRespEquipment d)
	{
		setItem(c, d, string.Empty);
	}

	/// <summary>
	/// nameLead is put in front of the item name. It is empty when called through the two-argument
	/// overload.
	/// </summary>
	public static void setItem(WindowChild c, SysaTra.APIRespEquipment d, string nameLead){
		if (c == null || d == null) return;
		c.IconSprite.SetSpriteImage(d.thumb);
		c.IconSprite.ShiftZ(-10);

		// Editor builds also show the record id and raw exp in the title, to make debugging
		// easier.
		if (Application.isEditor)
			c.Title = nameLead + d.id + ":" + d.item_name + "(E" + d.exp + ")";
		else
			c.Title = nameLead + d.item_name;
		int LV = d.level;
		int LVMX = d.master.level_limit;
		c.Subtitle = EquipmentTypeName((EquipmentType) d.position);
		bool hasExp = true;
		// Weapons put all stats into body slot 4 and blank slots 0–3. Armor does the same but
		// shows only DEF, with "--" for ATK and POW. Any other position shows its wrapped
		// description in slot 0 and has no exp bar.
		if (((EquipmentType) d.position).isWeaponType()){
			c.setBodyText(4, 
			    new StringBuilder("LV:").Append(d.level).Append("/").Append(d.master.level_limit).Append("  COS:").Append(d.master.cost).Append("\n").ToString()
		        + new StringBuilder("ATK:").Append(d.attack).Append("  DEF:").Append(d.defence).Append("  POW:").Append(d.power).ToString());
		    c.setBodyText(0, string.Empty);
		    c.setBodyText(1, string.Empty);
		    c.setBodyText(2, string.Empty);
		    c.setBodyText(3, string.Empty);
		} else if(((EquipmentType) d.position).isArmorType()){
			c.setBodyText(4, 
			    new StringBuilder("LV:").Append(d.level).Append("/").Append(d.master.level_limit).Append("  COS:").Append(d.master.cost).Append("\n").ToString()
			    + new StringBuilder("ATK:--  DEF:").Append(d.defence).Append("  POW:--").ToString());
		    c.setBodyText(0, string.Empty);
		    c.setBodyText(1, string.Empty);
		    c.setBodyText(2, string.Empty);
		    c.setBodyText(3, string.Empty);
		} else {
			c.setBodyText(0, d.txt.WrapText (15));
			hasExp = false;
		}
		
		// The exp progress is read as a whole percent. For example, m = 40 sets the slider to 0.4
		// and the label to "40%".
		if (hasExp) {
			int m = d.expProgressInCurrentLevel ();
			c.setPercentageSliderValue (m / 100.0f, m + "%");
		} else {
			c.PercentageText = string.Empty;
			c.setPercentageSliderValue(0);
		}
		
		c.setButtonSound(0, SoundTable.getAimai3());
	}

	/// <summary>
	/// Shows the logged-in player, using the avatar held in UserData.
	/// </summary>
	public static void setPlayerItem(WindowChild c)
	{
		UserData u = UserData.Instance ();
		setPlayerItem(c, u.avatar);
	}	
	/// <summary>
	/// Defaults: separateBody is true, then ranking is -1. A ranking of -1 makes
	/// getRankAndRankingStr report the ranking as "集計中".
	/// </summary>
	public static void setPlayerItem(WindowChild c, SysaTra.APIRespAvatart d)
	{
		UIItemUtil.setPlayerItem(c, d, true);
	}
	public static void setPlayerItem(WindowChild c, SysaTra.APIRespAvatart d, bool separateBody)
	{
		UIItemUtil.setPlayerItem(c, d, separateBody, -1);
	}

	/// <summary>
	/// Level, costs and name come from the UserData singleton, not from d. Only the job/style is
	/// taken from d. If either is null, the row falls back to the "???" unknown layout.
	/// </summary>
	public static void setPlayerItem(WindowChild c, SysaTra.APIRespAvatart d, bool separateBody, int ranking)
	{
		if (c == null) return;
		UserData u = UserData.Instance();
		if (d != null && u != null) {
			int level = u.level;
			int AP, DP;
			AP=u.fAp;
			DP=u.dAp;
			string rkstr=EnumsModule.ReadableString((Style) d.job);
			string name=u.playerName;
			string r, rk, rg;
				// bp[0] is the rank label from the bp level table, and bp[1] is the ranking text.
				string[] bp = getRankAndRankingStr(u.bp_level, ranking);
				r = bp[0];
				rk = bp[1];
				rg = u.fApMax.ToString();
			
			// Rows with fewer than six body slots get one two-line text block. Larger rows spread
			// the values over slots 1–5 and leave slot 0 empty.
			if (c.bodyTextNum < 6) {
				StringBuilder sb = new StringBuilder("LV. ").Append(u.level).Append("  Rank:").Append(r);
				sb = sb.Append("\n");
				sb = sb.Append("ATK-COST:").Append(u.fApMax).Append("   DEF-COST:").Append(u.dApMax);
				c.BodyText = sb.ToString();
			} else {
				c.setBodyText(0, string.Empty);
				c.setBodyText(1, "COST:" + u.fApMax);
				c.setBodyText(2, "COST:" + u.dApMax);
				c.setBodyText(3, "Lv." + u.level);
				c.setBodyText(4, "Rank:" + r);
				c.setBodyText(5, "Ranking:" + rk);
			}

			c.Title = name;
			c.Subtitle = rkstr;
			CurrentUIData cuid=CurrentUIData.Instance();
			cuid.setPlayerAvatarIcon(c.UserIcon);
		} else {
			setFriendItemUnknown(c);
		}
		c.setButtonSound(0, SoundTable.getCall());
	}
	public static void setFriendItem(WindowChild c, SysaTra.APIRespPlayerObject d)
	{
		setFriendItem(c, d, true);
	}

	public static void setFriendItem(WindowChild c, SysaTra.APIRespPlayerObject d, bool separateBody)
	{
		setFriendItem(c, d, separateBody, -1);
	}
	
	/// <summary>
	/// Element 0 is entry [1] of MasterDB.getBpLevelText for the level. Element 1 is "&lt;n&gt;位"
	/// when ranking is positive; for zero or negative it is "集計中". For example, ranking 12 gives
	/// "12位", and -1 gives "集計中".
	/// </summary>
	public static string[] getRankAndRankingStr(int bp_level, int ranking){
		string rk;
		string[] rbase;
			rbase = MasterDB.getBpLevelText((uint) (bp_level));
			rk=rbase[1];
		string r;
		if (ranking > 0) {
			r = ranking + "位";
		} else {
			r = "集計中";
		}
		return new string[]{rk, r};
	}
	
	/// <summary>
	/// The button sound is set before the null check, so unknown rows get it too.
	/// </summary>
	public static void setFriendItem(WindowChild c, SysaTra.APIRespPlayerObject d, bool separateBody, int ranking)
	{
		if (c == null) return;
		c.setButtonSound(0, SoundTable.getCall());
		if (d == null) {
			setFriendItemUnknown(c);
		} else {
			string goots="";
			// alreadyGots adds the "(ゴッツ済)" suffix to the displayed name.
			if (d.alreadyGots)
				goots="(ゴッツ済)";
			string name=d.name + goots;
			if (Application.isEditor)
				c.Title = d.id + ":" + name;
			else
				c.Title = name;
			string rkstr=EnumsModule.ReadableString((Style) d.job);
			c.Subtitle = rkstr;
			string r, rk;
			int bpLevel=d.bp_level;
			bool hasRankingData=false;

			SysaTra.APIRespRankData rd = d.rankdata;
			string[] bp;
			// Ranking data inside the record (rd.rank) takes priority over the ranking argument.
			// Only in that case is the ranking text shown.
			if (rd == null) {
				bp=getRankAndRankingStr(bpLevel, ranking);
			} else { // 他プレイヤーのランキング情報がある場合
				bp=getRankAndRankingStr(bpLevel, rd.rank);
				hasRankingData=true;
			}
			r = bp[0];
			rk = bp[1];
			int fap = d.f_ap_max, dap = d.d_ap_max;
			// The compact layout writes rank and costs into BodyText. The wide layout writes
			// everything into slot 3 as two lines and clears the other slots.
			if (c.bodyTextNum < 6) {
				string rankResult;
				if (hasRankingData) { // ランキングデータがある場合（他プレイヤーホーム）
					rankResult = new StringBuilder("LV. ").Append(d.level).Append("  Rank:").Append(r).Append("  ").Append(rk).Append("\n").ToString();
				} else { // ない場合
					rankResult = new StringBuilder("LV. ").Append(d.level).Append("  Rank:").Append(r).Append("\n").ToString();
				}
				StringBuilder sb = new StringBuilder(rankResult).Append("ATK-COST:").Append(fap).Append("   DEF-COST:").Append(dap);
				c.BodyText = sb.ToString();
				StringBuilder sb2 = new StringBuilder("STYLE:").Append(rkstr);
			} else {
				string rks;
				if (hasRankingData) {
					rks="Ranking:"+rk;
				} else {
					rks=string.Empty;
				}
				c.setBodyText(3, "Lv." + d.level + " Rank:" + r + " " + rks + "\n" + "ATK-COST:" + fap + " DEF-COST:" + dap);
				c.setBodyText(0, string.Empty);
				c.setBodyText(1, string.Empty);
				c.setBodyText(2, string.Empty);
				c.setBodyText(0, string.Empty);
				c.setBodyText(4, string.Empty);
				c.setBodyText(5, string.Empty);
			}
			
			// The avatar download starts only for a non-empty URL. Otherwise the icon keeps
			// whatever it showed before.
			if (!string.IsNullOrEmpty(d.avatar.imageUrl)) {
				setAvatarUrlImage(c.UserIcon, d.avatar.imageUrl);
			}
		}
		
	}
	/// <summary>
	/// The subtitle shows the rank position, such as "3位". The rank label uses the bp level from
	/// the ranker entry, not from the player. A missing player shows "Lv.??" and leaves the title
	/// and icon untouched.
	/// </summary>
	public static void setRankerItem(WindowChild c, SysaTra.APIRespRanker d)
	{
		if (d == null || c == null)
			return;
		SysaTra.APIRespPlayerObject player = d.player;
		c.Subtitle = new StringBuilder().Append(d.rank).Append("位").ToString();
		string leftv = string.Empty;
		string rightv = string.Empty;
		string[] dp = MasterDB.getBpLevelText((uint) d.bp_level);
		if (player != null) {
			c.Title = player.name;
			setAvatarUrlImage(c.UserIcon, player.avatar.imageUrl);
			leftv = "Lv." + player.level + " Rank:" + dp[1];
			rightv = "獲得RP:"+d.value;
		} else {
			leftv = "Lv.?? Rank:"+dp[1];
			rightv = "獲得RP:" + d.value;
		}
		c.setBodyText(0, leftv + "\n" + rightv);
	}

	/// <summary>
	/// The sprite is passed as the request's user object and cast back inside the callback. That
	/// way the callback applies the downloaded atlas to the right sprite even after the row has
	/// moved on. A null or non-sprite object is ignored.
	/// </summary>
	public static void setAvatarUrlImage(UISprite spr, string url)
	{
		AvatarImageDownloader.Request(url, spr, delegate(UIAtlas atlas, object p) {
			UISprite spr2 = p as UISprite;
			if (spr2 != null) {
				spr2.atlas = atlas;
				spr2.spriteName = AvatarImageDownloader.AVATAR_SPRITE_NAME;
				spr2.ShiftZ(-10);
			}
		});
	}

	/// <summary>
	/// Generic row for a missing player. The player and friend setters use it when their data is
	/// null.
	/// </summary>
	public static void setFriendItemUnknown(WindowChild c)
	{
		if (c == null) return;
		c.Title = "???";
		c.Subtitle = "???";
		c.BodyText = "???";
		c.setButtonSound(0, SoundTable.getCall());
	}
	/// <summary>
	/// Only the job from ud is shown. Level and stats stay as "???" text.
	/// </summary>
	public static void setFriendItem(WindowChild c, SysaTra.APIRespAvatart ud)
	{
		c.Title = "プレーヤーだよ";
		Style rk = (Style) ud.job;
		c.Subtitle = rk.ToString();
		c.BodyText = "LV:??? ATK:??? DEF:??? ";
		c.setBodyText(1, "STYLE:" + EnumsModule.ReadableString(rk));
		c.setButtonSound(0, SoundTable.getCall());
	}
	
	/// <summary>
	/// An empty or null thumb falls back to a default collection icon path.
	/// </summary>
	public static string collectionSprite(string thumb){
		if (string.IsNullOrEmpty(thumb))
			thumb="Atlases/Icon/ItemIcon2_Atlas:collection_A1";
		return thumb;
	}
	public static void setCollectionItem(WindowChild c, SysaTra.APIRespCollection i)
	{
		if (i == null)
			return;
		// Owned collections (num > 0) show their name, count and icon. Unowned ones show "？？？" and
		// only the series name, and the icon is left unchanged.
		if (i.num > 0) {
			if (Application.isEditor)
				c.Title = i.master.id + ":" + i.master.name;
			else
				c.Title = i.master.name;
			c.BodyText = "シリーズ: " + i.series.name + "\n" + "個数: " + i.num;
			c.IconSprite.SetSpriteImage(collectionSprite(i.master.thumb));
			c.IconSprite.ShiftZ(-10);
		} else {
			c.Title = "？？？";
			c.BodyText = "シリーズ: " + i.series.name;
		}
	}
	
	public static void setCollectionSeriesItem(WindowChild c, SysaTra.APIRespSeries s)
	{
		c.Title = string.Empty;
		c.Subtitle = s.master.name;
		c.IconSprite.SetSpriteImage(collectionSprite(s.master.thumb));
		c.IconSprite.ShiftZ(-10);
		// Turns the completion marker on or off to match s.is_complete.
		if (s.is_complete)
			c.EnableCompletion();
		else
			c.DisableCompletion();
		// Each collection in the series fills other-icon slot i, in list order. The row must
		// provide a slot for every entry. Unowned entries get an empty sprite name but still show
		// their count, 0.
		ArrayList arrColls = new ArrayList(s.collectionList);
		IEnumerator ie = arrColls.GetEnumerator();
		int i = 0;
		while (ie.MoveNext()) {
			SysaTra.APIRespCollection z = (SysaTra.APIRespCollection) ie.Current;
			CollectionMaster im = z.master;
			int num = z.num;
					
			string thumb = collectionSprite(im.thumb);
			UISprite isprt;
			if (num > 0) {
				isprt = c.setOtherIcon(i, thumb, num.ToString());
			} else {
				isprt = c.setOtherIcon(i, string.Empty, num.ToString());
			}
			isprt.ShiftZ(-10);
			++i;
		}
	}

	public static void setGatyaItem(WindowChild c, GatyaMaster g)
	{
		// The name and description are text-master lookups by id. Only the Japanese text is used.
		string name=MasterDB.getTextMaster(g.name_tmid).text_ja;
		if (Application.isEditor)
			c.Title=g.id+":"+name;
		else
			c.Title = name;
		c.BodyText = MasterDB.getTextMaster((uint) g.txt_and_tmid).text_ja;
		c.setButtonSound(0, SoundTable.getHaretsu());
		c.IconSprite.SetSpriteImage(g.thumb);
		c.IconSprite.ShiftZ(-10);
	}

	/// <summary>
	/// Default subtitle format "残り{0}回". For example, num 3 shows "残り3回".
	/// </summary>
	public static void setLimitedGatyaItem(WindowChild c, GatyaMaster g, int num)
	{
		UIItemUtil.setLimitedGatyaItem(c, g, num, "残り{0}回");
	}
	
	/// <summary>
	/// numFormat must contain a {0} placeholder for num to appear.
	/// </summary>
	public static void setLimitedGatyaItem(WindowChild c, GatyaMaster g, int num, string numFormat){
		c.Title = MasterDB.getTextMaster(g.name_tmid).text_ja;
		c.Subtitle = string.Format(numFormat, num);
		c.BodyText = MasterDB.getTextMaster((uint) g.txt_and_tmid).text_ja;
		c.setButtonSound(0, SoundTable.getHaretsu());
		c.IconSprite.SetSpriteImage(g.thumb);
		c.IconSprite.ShiftZ(-10);
	}

	public static void setConsumptionItem(WindowChild c, SysaTra.APIRespItemListGetElement d) {
		setConsumptionItem(c, d.master, d.num);
	}

	/// <summary>
	/// Fills the base row first, then adds the owned count to its body text. Items whose effect is
	/// 3 get no count line.
	/// </summary>
	public static void setConsumptionItem(WindowChild c, ItemMaster i, int num) {
		setConsumptionItem(c, i);
		string s=c.BodyText;
		if (i.effect!=3)
			s += "\n所持数 " + num;
		c.BodyText=s;
	}

	/// <summary>
	/// The subtitle shows buy_price_r with the CURRENCY_UNIT suffix.
	/// </summary>
	public static void setConsumptionItem(WindowChild c, ItemMaster i){
		c.Title = i.name;		
		uint v=i.buy_price_v;
		uint r=i.buy_price_r;
			c.Subtitle=r + CURRENCY_UNIT;
		c.BodyText = MasterDB.getTextMaster ((uint) i.txt_tmid).text_ja;
		c.setButtonSound(0, SoundTable.getAimai2());
		c.IconSprite.SetSpriteImage(i.thumb);
		c.IconSprite.ShiftZ(-10);
	}

	public static void setTitle(WindowChild c, SysaTra.APIRespTitleData t)
	{
		if (t == null)
			return;
		c.Title = t.master.name;
		c.Subtitle = string.Empty;
		c.BodyText = t.description + "\n取得: " + toYDHM(t.got_time);
	}
	/// <summary>
	/// The body is the comment, wrapped by WrapTextW at 36. The icon is the sender's avatar.
	/// </summary>
	public static void setGots(WindowChild c, SysaTra.APIRespGots g)
	{
		if (c == null || g == null)
			return;
		SysaTra.APIRespPlayerObject pl = g.player;
		c.Title = "from " + pl.name;
		c.Subtitle = toYDHM(g.c_time);
		c.BodyText = g.comment.WrapTextW(36);
		setAvatarUrlImage(c.UserIcon, pl.avatar.imageUrl);
	}
	
	/// <summary>
	/// Only the first equipment of the pair is drawn into the row.
	/// </summary>
	public static void setEvoPair(WindowChild c, SysaTra.APIRespEquipment[] pair)
	{
		if (c == null || pair == null) return;
		setItem (c, pair [0]);

	}
	
	public static void setThumb(UISprite s, string thumb){
		if (s != null) {
			s.SetSpriteImage (thumb);
			s.ShiftZ (-10);
		}
	}

	/// <summary>
	/// The first matching branch wins. Any gold value of 0 or more is shown as money, even if an
	/// item is also present. Equipment shows its master name only when the record contains "equip";
	/// otherwise it shows the prize id.
	/// </summary>
	public static void setGift(WindowChild c, SysaTra.APIRespPresentData g)
	{
		SysaTra.APIRespPresentItem pi = g.item;
		if (pi.gold >= 0) {
			c.setBodyText(0, pi.gold + "LB$");
		} else if (pi.item != null) {
			c.setBodyText(0, pi.item.name + " " + pi.num + "個");
		} else if (pi.type == APIPresentType.EQUIP) {
			if (pi.contains("equip")) {
				SysaTra.APIRespEquipment ep = pi.equip;
				c.setBodyText(0, ep.master.name);
			} else {
				c.setBodyText(0, "ID=" + pi.prize_value);
			}
		} else {
			c.setBodyText(0, "???");
		}
		c.Title = g.player.name + "さんからのギフト";
		c.Subtitle = toYDHM(g.c_time);
		
		setPresentIcon(c.IconSprite, g.item);

		string url=g.player.avatar.imageUrl;
		AvatarImageDownloader.Request(url, c.UserIcon, delegate(UIAtlas atlas, object p) {
			UISprite spr2 = p as UISprite;
			if (spr2 != null) {
				spr2.atlas = atlas;
				spr2.spriteName = AvatarImageDownloader.AVATAR_SPRITE_NAME;
				spr2.ShiftZ(-10);
			}
		});
		c.setBodyText(1, string.Empty);
	}

	/// <summary>
	/// Same order of precedence as setGift, but equipment is detected through isEquip and named
	/// with item_name.
	/// </summary>
	public static string giftDescription(SysaTra.APIRespPresentData g)
	{
		SysaTra.APIRespPresentItem pi = g.item;
		if (pi.gold >= 0) {
			return pi.gold + "LB$";
		} else if (pi.item != null) {
			return pi.item.name;
		} else if (pi.isEquip) {
			return pi.equip.item_name;
		} else {
			return "???";
		}
	}

	/// <summary>
	/// Precedence is equipment, then item, then gold. A gold icon appears only when gold is above
	/// 0, so a gift of 0 gold leaves the sprite unchanged.
	/// </summary>
	static void setPresentIcon(UISprite spr, SysaTra.APIRespPresentItem g){
		if (spr == null || g == null) return;
		if (g.isEquip) {
			spr.SetSpriteImage (g.equip.master.thumb);
			spr.ShiftZ (-10);
		} else {
			ItemMaster im=g.item;
			if (im != null) {
				spr.SetSpriteImage (im.thumb);
				spr.ShiftZ (-10);
			} else {
				int gold=g.gold;
				if (0 < gold) {
					spr.SetSpriteImage("Atlases/Icon/ItemIcon2_Atlas:money");
					spr.ShiftZ (-10);
				}
			}
		}
	}

	/// <summary>
	/// Integer division puts two rarity values into each icon. rare 0–1 gives rare_N, 2–3 gives
	/// rare_R, and 4 or more stays at rare_SR. Since C# truncates toward zero, -1 also gives
	/// rare_N, and -3 (q = -1) takes the else branch, which also gives rare_N.
	/// </summary>
	public static string getRareIconName(int rare){
		string[] c={"rare_N", "rare_R", "rare_SR"};
		int q=(int) (rare / 2);
		if (0 <= q) if (q < c.Length) return c[q];
			else return c[c.Length-1];
		else
			return c[0];
	}

	public static void setRareIcon(UISprite spr, int rare){
		if (spr != null)
			spr.spriteName=getRareIconName(rare);
	}

	/// <summary>
	/// Draws the normal equipment row, then replaces the subtitle with the sell price.
	/// </summary>
	public static void setSellEquipment(WindowChild c, SysaTra.APIRespEquipment e)
	{
		setItem (c, e);
		c.Subtitle="価格:"+e.master.sell_price + " LB$";
	}

	/// <summary>
	/// isBasedFrom picks which side goes into slots 1–3. When true, the sent items go there and the
	/// wanted items go into 5–7; when false, the two sides swap. Slot 4 is never written. The title
	/// and avatar change only if the record has a "player" entry.
	/// </summary>
	public static void setTradeData(WindowChild c, SysaTra.APIRespTradeData t, bool isBasedFrom)
	{
		string fromName=yourName(t.from_id);
		string toName=yourName(t.to_id);
		int rqn=t.send_items.Length;
		int wtn=t.want_items.Length;
		int reqEquipNum=equipNum(t.send_items);
		int reqItemNum=itemNum(t.send_items);
		int reqLBGold=goldNum(t.send_items);
		int wantEquipNum=equipNum(t.want_items);
		int wantItemNum=itemNum(t.want_items);
		int wantLBGold=goldNum(t.want_items);
		if (isBasedFrom) {
			c.Subtitle=toYDHM(t.c_time);
			if (t.contains("player")) {
				setAvatarUrlImage(c.UserIcon, t.player.avatar.imageUrl);
				c.Title=getTradeTitle(t);
			}
			c.setBodyText(1, "装備品:" + reqEquipNum + "個");
			c.setBodyText(2, "消耗品:" + reqItemNum + "個");
			c.setBodyText(3, "LB$ " + reqLBGold);
			c.setBodyText(5, "装備品:" + wantEquipNum + "個");
			c.setBodyText(6, "消耗品:" + wantItemNum + "個");
			c.setBodyText(7, "LB$ " + wantLBGold);
		} else {
			c.Subtitle=toYDHM(t.c_time);
			if (t.contains("player")) {
				setAvatarUrlImage(c.UserIcon, t.player.avatar.imageUrl);
				c.Title=getTradeTitle(t);
			}
			c.setBodyText(1, "装備品:" + wantEquipNum + "個");
			c.setBodyText(2, "消耗品:" + wantItemNum + "個");
			c.setBodyText(3, "LB$ " + wantLBGold);
			c.setBodyText(5, "装備品:" + reqEquipNum + "個");
			c.setBodyText(6, "消耗品:" + reqItemNum + "個");
			c.setBodyText(7, "LB$ " + reqLBGold);
		}
	}
	
	static void setTradeUserIcon(WindowChild c, int userId){
		UserData myParam = UserData.Instance();
		if (userId == myParam.mId) {
			CurrentUIData cuid=CurrentUIData.Instance();
			cuid.setPlayerAvatarIcon(c.UserIcon);
		}
	}
	
	/// <summary>
	/// If the partner's id differs from from_id, the trade is titled as going to that player.
	/// Otherwise it is titled as coming from them.
	/// </summary>
	public static string getTradeTitle(SysaTra.APIRespTradeData t){
		if (t.contains("player")) {
			if (t.player.id != t.from_id) {
				return t.player.name + "へのトレード";
			} else {
				return t.player.name + "からのトレード";
			}
		} else {
			return "トレード";
		}
	}
	
	/// <summary>
	/// Returns the local player's name for their own id and "ID=&lt;n&gt;" for anyone else.
	/// </summary>
	public static string yourName(int id)
	{
		UserData myParam = UserData.Instance();
		return (id != myParam.mId)?("ID="+id):myParam.playerName;
	}

	/// <summary>
	/// Counts entries whose prize_type is 5, one per entry. The other two helpers instead add up
	/// prize_value for their types.
	/// </summary>
	private static int equipNum(SysaTra.APIRespTradeItem[] items)
	{
		int n=0;
		SysaTra.APIRespTradeItem s;
		foreach (SysaTra.APIRespTradeItem s_loopVariable in items) {
			s = s_loopVariable;
			if (s.prize_type == 5)
				n++;
		}
		return n;
	}

	/// <summary>
	/// Sums prize_value over entries of prize_type 4. For example, two entries with values 2 and 3
	/// give 5.
	/// </summary>
	private static int itemNum(SysaTra.APIRespTradeItem[] items)
	{
		int n=0;
		SysaTra.APIRespTradeItem s;
		foreach (SysaTra.APIRespTradeItem s_loopVariable in items) {
			s = s_loopVariable;
			if (s.prize_type == 4)
				n += s.prize_value;
		}
		return n;
	}

	/// <summary>
	/// Sums prize_value over entries of prize_type 1.
	/// </summary>
	private static int goldNum(SysaTra.APIRespTradeItem[] items)
	{
		int n=0;
		SysaTra.APIRespTradeItem s;
		foreach (SysaTra.APIRespTradeItem s_loopVariable in items) {
			s = s_loopVariable;
			if (s.prize_type == 1)
				n += s.prize_value;
		}
		return n;
	}

	public static void setNumInputItem(WindowChild c, int value, string unit, string text)
	{
		c.setBodyText(0, text);
		c.setBodyText(1, value + " " + unit);
	}

	/// <summary>
	/// The log text is wrapped by WrapText at 24. The player's avatar is loaded into IconSprite,
	/// not UserIcon.
	/// </summary>
	public static void setHistory(WindowChild c, SysaTra.APIRespGameLog d)
	{
		string s = d.txt.WrapText(24);
		c.setBodyText(0, s);
		c.Title = string.Empty;
		c.Subtitle = toYDHM(d.c_time);
		if (d.player != null)
			setAvatarUrlImage(c.IconSprite, d.player.avatar.imageUrl);
	}

	public static void setLBMoney(WindowChild c, int n)
	{
		c.Title="LB$";
		c.BodyText="LB$ "+n;
	}
	
	/// <summary>
	/// Converts to local time before formatting. Year, month and day are not padded; hour and
	/// minute are padded to two digits. For example, month 3 prints as "3", while 9:05 prints as
	/// "09:05".
	/// </summary>
	public static string toYDHM(DateTime dt){
		DateTime cv = dt.ToLocalTime();
		string ymd = string.Format("{0}/{1}/{2}", cv.Year, cv.Month, cv.Day);
		string hm = string.Format("{0:D2}:{1:D2}", cv.Hour, cv.Minute);
		return ymd + " " + hm;
	}
	
	/// <summary>
	/// Only the nickname and, when a URL exists, the thumbnail are set.
	/// </summary>
	public static void setMobaFriend(WindowChild c, PersonData d)
	{
		if (c == null || d == null) return;
		c.Title=d.nickname;
		if (!string.IsNullOrEmpty(d.thumbnailUrl))
			setAvatarUrlImage(c.UserIcon, d.thumbnailUrl);
	}
	
	/// <summary>
	/// Zero and positive values get an explicit "+", such as "+0" or "+5". Negative values keep
	/// their own minus sign, such as "-5".
	/// </summary>
	public static string diffValueStr(int n){
		return (n >= 0) ? ("+" + n) : ("" + n);
	}
}
