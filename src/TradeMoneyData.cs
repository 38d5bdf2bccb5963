/*
 * Holds an amount of money in a trade as one int, zero by default.
 */
using System;

[System.Serializable]
public class TradeMoneyData {
	#region private member
	public int value;
	#endregion
	#region initialization
	public TradeMoneyData(int v){this.value = v;}
	public TradeMoneyData(){this.value = 0;}
	#endregion
}
