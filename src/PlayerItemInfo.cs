using System;

/// <summary>
/// The items the player has, as the shop last read them (itemListGet).
/// </summary>
public static class PlayerItemInfo {

	static SysaTra.APIRespItemListGetElement[] _items = new SysaTra.APIRespItemListGetElement[0];

	/// <summary>
	/// Keeps this list in place of the one kept before.
	/// </summary>
	public static void possess(SysaTra.APIRespItemListGetElement[] items) {
		_items = items;
	}
}
