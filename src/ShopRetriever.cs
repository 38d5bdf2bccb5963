/*
 * Base for shop lists whose data is already at hand. request does nothing and isDone is always
 * true. The title and sort pickers each offer a single "なし" entry, and rows default to the ITEM
 * type.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ShopRetriever : EmptyRetriever {
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num) {
	}
	public override bool isDone() {
		return true;
	}
	public override string[] titles(int tabIndex) {
		return new string[]{"なし"};
	}
	public override string[] sortTypes(int tabIndex) {
		return new string[]{"なし"};
	}
	public override WindowChild.CType itemType(object data) {
		return WindowChild.CType.ITEM;
	}
}
