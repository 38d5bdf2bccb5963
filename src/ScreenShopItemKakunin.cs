/*
 * Fills the last opened popup with the selected shop item's name and a purchase line, or returns
 * home when no item is selected.
 */
using UnityEngine;
using System;
using LitJson;
using Boo.Lang;
using System.Linq;
using Boo.Lang.Runtime;

[Serializable]
public class ScreenShopItemKakunin : ScreenBinder
{
	public ScreenShopItemKakunin()
	{
	}

	public override void Open()
	{
		ItemMaster itemMaster = ScreenShop.LastSelectedItem;
		if (itemMaster == null)
		{
			goHome();
			return;
		}
		PopupBoard popupBoard = Flow.lastOpenedPopup();
		popupBoard.Text = new System.Text.StringBuilder().Append(itemMaster.name).Append("を\n購入します。").ToString();
	}

	public override void Close()
	{
	}
}
