/*
 * Supplies a single LB$ row for a list window without any server call, so request does nothing and
 * isDone is always true. getData returns the one TradeMoneyData made in the constructor, and
 * MoneyData exposes that same object so callers can read or set the amount. setItem fills the row
 * with fixed prompt text.
 */
using System;

[System.Serializable]
public class LBMoneyRetriever : EmptyRetriever
{
    private TradeMoneyData moneyData = null;

    public LBMoneyRetriever()
    {
        this.moneyData = new TradeMoneyData();
    }

    public override void preRequest()
    {
    }

    public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num)
    {
    }

    public override bool isDone()
    {
        return true;
    }

    public override System.Object[] getData()
    {
        // The same instance is returned on every call, so a value written through MoneyData shows
        // up here.
        return new TradeMoneyData[] { moneyData };
    }

    public override string[] titles(int tabIndex)
    {
        return new string[] { "なし" };
    }

    public override string[] sortTypes(int tabIndex)
    {
        return new string[] { "なし" };
    }

    public override WindowChild.CType itemType(object data)
    {
        return WindowChild.CType.TRADE_LB;
    }

    public override void setItem(WindowChild c, object data)
    {
        if (c == null || data == null)
            return;
        c.Title = "LB$";
        c.setBodyText(0, "決定ボタンで、贈るLB$を入力してください");
        c.setBodyText(1, String.Empty);
        c.setBodyText(2, String.Empty);
    }

    public TradeMoneyData MoneyData { get { return moneyData; } }
}
