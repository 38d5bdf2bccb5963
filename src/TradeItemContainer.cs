/*
 * Holds what a player is putting into a trade: consumable items, equipment and one LB$ amount.
 * add, remove and contains dispatch on the runtime type of their argument, and readTradeData fills
 * the container from server trade items through add. As a list source it needs no server call.
 * getData lists the amount first when it is positive, then equipment, then items, and the static
 * tradeItemType and setTradeItem map each object to a row type and its display.
 * createTradeItemParamList turns the same contents into API parameters, using the prize_type codes
 * that readTradeData reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

[System.Serializable]
public class TradeItemContainer : EmptyRetriever
{
    [NonSerialized]
    private static int _sid=0;
    /// <summary>
    /// Taken from the static _sid counter in the constructor, so the first container built gets 0,
    /// the next 1, and so on.
    /// </summary>
    private int myid;

	protected List<TradeItemData> 		items;
	protected List<SysaTra.APIRespEquipment> 		equips;
    protected TradeMoneyData      		money;

    public TradeItemContainer()
    {
        items = new List<TradeItemData>();
        equips = new List<SysaTra.APIRespEquipment>();
        money = new TradeMoneyData();
		myid = _sid++;
    }

    public string sid
    {
        // Example: the container with myid 3 gets "TradeContainer3".
        get { return new StringBuilder("TradeContainer").Append(myid).ToString(); }
    }

    /// <summary>
    /// Counts entries only; an item entry counts once whatever its num.
    /// </summary>
    public int TotalNumWithoutGold { get {
		return equips.Count + items.Count;
	}}

    /// <summary>
    /// True only when both lists are empty and the amount is zero or less.
    /// </summary>
    public bool IsEmpty { get {
		if(TotalNumWithoutGold > 0)return false;
		if(money.value > 0) return false;
		return true;
	}}

    public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
    {
        dump();
    }

	public void dump(){
	}

    public override string[] titles(int tabIndex)
    {
        return new string[] { "なし" };
    }

    public override string[] sortTypes(int tabIndex)
    {
        return new string[] { "なし" };
    }

    public override bool isDone()
    {
        return true;
    }

    public override object[] getData()
    {
        // The amount is listed only when positive, and it comes first. Example: 100 LB$, two
        // equipment and one item gives [money, equip1, equip2, item1].
        if (money.value <= 0)
            return equips.Select((d) => (object)d).Concat(
                items.Select((d) => (object)d)).ToArray();
        else
            return new object[] { money }.Concat(
                                    equips.Select((d) => (object)d)).Concat(
                                        items.Select((d) => (object)d)).ToArray();
    }

    public override WindowChild.CType itemType(object data)
    {
        return tradeItemType(data);
    }

    /// <summary>
    /// Trade用データから、WindowChild.CTypeを返す。
    /// </summary>
    public static WindowChild.CType tradeItemType(object data)
    {
        TradeItemData equip = data as TradeItemData;
        SysaTra.APIRespEquipment item = data as SysaTra.APIRespEquipment;
        TradeMoneyData money = data as TradeMoneyData;

        // TradeItemData maps to ITEM, equipment to EQUIP and money to TRADE_LB; any other type
        // throws.
        if (equip != null)
            return WindowChild.CType.ITEM;
        else if (item != null)
            return WindowChild.CType.EQUIP;
        else if (money != null)
            return WindowChild.CType.TRADE_LB;
        throw new Exception("unknown data type:" + data.GetType());
    }

    public override void setItem(WindowChild item, object data)
    {
        setTradeItem(item, data);
    }

    /// <summary>
    /// テイド用のデータを、画面に反映させます。
    /// </summary>
    public static void setTradeItem(WindowChild item, object data)
    {
        TradeItemData equip = data as TradeItemData;
        SysaTra.APIRespEquipment item2 = data as SysaTra.APIRespEquipment;
        TradeMoneyData money = data as TradeMoneyData;

        if (equip != null)
        {
            UIItemUtil.setConsumptionItem(item, equip.master, equip.num);
        }
        else if (item2 != null)
        {
            UIItemUtil.setItem(item, item2);
        }
        else if (money != null)
        {
            UIItemUtil.setLBMoney(item, money.value);
        }
    }

    public void add(object data)
    {
        TradeItemData equip = data as TradeItemData;
        SysaTra.APIRespEquipment item = data as SysaTra.APIRespEquipment;
        TradeMoneyData money = data as TradeMoneyData;

        if (equip != null)
        {
			// Removing before adding means an entry that List.Remove matches through Equals is
			// replaced by the new one and moved to the end instead of appearing twice.
			this.items.Remove(equip);
            this.items.Add(equip);
        }
        else if (item != null)
        {
            // Equipment is appended with no duplicate check, so adding the same object twice lists
            // it twice.
            this.equips.Add(item);
        }
        else if (money != null)
        {
            // Copies the value into the container's own money object rather than storing the
            // argument, so the Money property keeps pointing at the same object.
            this.money.value = money.value;
        }
        else throw new Exception("unknown data type:" + data.GetType());
    }

    public void clear()
    {
        ExtensionModule.ClearAndTrim(items);
        ExtensionModule.ClearAndTrim(equips);
        // A new money object replaces the old one, so a reference taken earlier from Money no
        // longer reflects this container.
        money = new TradeMoneyData();
    }

    public void remove(object data)
    {
        TradeItemData equip = data as TradeItemData;
        SysaTra.APIRespEquipment item = data as SysaTra.APIRespEquipment;
        TradeMoneyData money = data as TradeMoneyData;

        if (equip != null)
        {
            this.items.Remove(equip);
        }
        else if (item != null)
        {
            this.equips.Remove(item);
        }
        else if (money != null)
        {
            // Zero hides the amount from getData and createTradeItemParamList, and leaves IsEmpty
            // depending on the lists only.
            this.money.value = 0;
        }
        else throw new Exception("unknown data type:" + data.GetType());
    }

    public bool contains(object data)
    {
        TradeItemData equip = data as TradeItemData;
        SysaTra.APIRespEquipment item = data as SysaTra.APIRespEquipment;
        SysaTra.APIRespItemListGetElement elem = data as SysaTra.APIRespItemListGetElement;

        if (equip != null)
        {
            return this.items.Contains(equip);
        }
        else if (item != null)
        {
            return this.equips.Contains(item);
        }
        else if (data is TradeMoneyData)
        {
            // Money always reports true, whatever the amount, including zero.
            return true;
        }
        else if (elem != null)
        {
            // A list element is wrapped in a new TradeItemData, so the match relies on how
            // TradeItemData defines equality rather than on reference identity.
            return this.items.Contains(new TradeItemData(elem));
        }
        else throw new Exception("unknown data type:" + data.GetType());
    }

    /// <summary>
    /// The order here is items, equipment, then money when positive, which differs from the order
    /// in getData.
    /// </summary>
    public List<SyretixTradeItemApiParam> createTradeItemParamList()
    {
        List<SyretixTradeItemApiParam> ls = new List<SyretixTradeItemApiParam>();

        foreach (TradeItemData itm in items)
        {
            ls.Add(createTradeItemParam(itm));
        }
        foreach (SysaTra.APIRespEquipment obj in equips)
        {
            ls.Add(createTradeItemParam(obj));
        }
        if (money.value > 0)
        {
            ls.Add(createTradeItemParam(money));
        }

		return ls;
    }

    public void readTradeData(SysaTra.APIRespTradeItem[] objs){
		// A null array leaves the container unchanged. Existing contents are not cleared first, so
		// call clear beforehand to replace them.
		if(objs == null)return;
		foreach(var obj in objs){
			// Codes: 4 is an item with its count, 5 is an equipment entry and 1 is an LB$ amount;
			// anything else is logged and skipped.
			switch(obj.prize_type){
			case 4:
				{
					add(new TradeItemData(obj.prize_item, obj.prize_value));
				}
				break;
			case 5:
				{
					add(obj.equip);
				}
				break;
			case 1:
				{
					// Goes through add, so when several money entries arrive, the last one wins.
					add(new TradeMoneyData(obj.prize_value));
				}
				break;
			default:
				{
					string msg = "unknown present type " + (obj.prize_type);
					
					NetLogger.AppLog(msg, "TradeRetriever", 284);
					Debug.LogError(msg);
				}
				break;
			}
		}
    }

    private static SyretixTradeItemApiParam createTradeItemParam(object data)
    {
        SyretixTradeItemApiParam paramObj = new SyretixTradeItemApiParam();
        TradeItemData itm = data as TradeItemData;
        SysaTra.APIRespEquipment equip = data as SysaTra.APIRespEquipment;
        TradeMoneyData money = data as TradeMoneyData;
        if (itm != null)
        {
            paramObj.prize_type = 4;
            paramObj.prize_item = itm.id;
            paramObj.prize_value = itm.num;
        }
        else if (equip != null)
        {
            paramObj.prize_type = 5;
            // The master id is narrowed to int for prize_item, while the equipment's own id goes
            // into prize_value.
            paramObj.prize_item = (int)equip.master_id;
            paramObj.prize_value = equip.id;
        }
        else if (money != null && money.value > 0)
        {
            paramObj.prize_type = 1;
            paramObj.prize_item = 0;
            paramObj.prize_value = money.value;
        }
        else throw new Exception("unknown data: type=" + data.GetType());
        return paramObj;
    }

	public List<TradeItemData> Items { get { return this.items; } }
	public List<SysaTra.APIRespEquipment> Equips { get { return this.equips; } }
	public TradeMoneyData Money { get { return this.money; } }
}
