// Shop: the prefabs of the gacha, the item purchase and the Mobacoin panel, as far as their code
// needs them.
using System;
using UnityEngine;

static partial class Scenes
{
	static partial void AddShop()
	{
		// The gacha's board: its first popup (GachaFree: back, draw), the result popup it copies for each
		// prize (OK or next; five stat lines), and the chest left to the 3D placeholder.
		prefabs["UI/gacha/GachaMain"] = prefab =>
		{
			GachaMain g = prefab.GetComponent<GachaMain>();
			PopupBoard first = prefab.transform.Find("GachaFree").GetComponent<PopupBoard>();
			first.ボタン設定 = new[] { ShopButton(prefab, "GachaFree/ButtonA/ButtonA"), ShopButton(prefab, "GachaFree/ButtonB/ButtonB") };
			g.ガチャポップアップグループ = new[] { first };
			PopupBoard result = g.結果ポップアップ;
			result.ボタン設定 = Buttons<WindowChild.Button>(result.gameObject, "Button", 1);
			result.サブテキスト = new NMHLabel[5];
			for (int i = 0; i < result.サブテキスト.Length; i++) result.サブテキスト[i] = result.transform.Find("SubText" + i).GetComponent<NMHLabel>();
		};
		// The Mobacoin and legal notice panel: its buttons send their names to the flow (button_tokusho,
		// button_mobacoin); Mobacoin hides the plain coin button and gives its name to the other one.
		prefabs["UI/misc/MobacoinTokusho"] = prefab =>
		{
			foreach (string b in new[] { "button_tokusho", "mobacoinMenu/button_mobacoin_and", "mobacoinMenu/button_mobacoin" })
				prefab.transform.Find(b).GetComponent<UIMessageSender>();
			prefab.GetComponent<Mobacoin>();
		};
		// The quantity picker: its drag area moves the menu that the picker reads its row from.
		prefabs["UI/PickerRoot"] = prefab =>
		{
			UIPicker p = prefab.GetComponent<UIPicker>();
			p.uiDragObject.target = p.menuBase.transform;
		};
	}

	static WindowChild.Button ShopButton(GameObject owner, string path)
	{
		GameObject b = owner.transform.Find(path).gameObject;
		return new WindowChild.Button { 本体 = b, アイコン = b.GetComponent<UISprite>(), テキスト = b.transform.Find("Label").GetComponent<NMHLabel>() };
	}
}
