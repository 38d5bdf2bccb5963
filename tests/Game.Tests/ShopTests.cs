using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The shop: gacha, buying items, selling equipment, the Mobacoin and legal pages.
public class ShopTests
{
	const string LIST = "ItemSelectRoot(Clone)/WindowRoot(Clone)/WindowContentsRoot/ContentsPanel/";

	// Player 1 from my_room through the bottom bar's shop icon to the shop's lists.
	static void ToShop()
	{
		Device.ToMyRoom("1");
		// The day's login bonus board and the news page come first on the day's first visit.
		EngineHost.RunSeconds(2);
		if (Shown("__LoginBonus__/button") != null) EngineHost.Tap("__LoginBonus__/button");
		if (Shown("CommonPanel/CloseButton/Button") != null) EngineHost.Tap("CommonPanel/CloseButton/Button");
		EngineHost.Tap("CommonPanel/ConpaneBottom/IconSet3");
		Device.Until(() => Screen() == "shop_gacha" && ShopReady() && Shown(LIST + "item0/offset/Button0") != null);
	}

	// The active object of that path as it stands: unlike GameObject.Find, no blank child is made
	// below a placeholder for a name that isn't there yet.
	static GameObject Shown(string path)
	{
		string[] names = path.Split('/');
		GameObject g = GameObject.Find(names[0]);
		for (int i = 1; i < names.Length && g != null; i++)
		{
			GameObject next = null;
			foreach (Transform t in g.transform) if (t.name == names[i] && t.gameObject.active) next = t.gameObject;
			g = next;
		}
		return g;
	}

	// The shop's lists are built (GetComponents: GetComponent would add a shop to the placeholder).
	static bool ShopReady()
	{
		ScreenShop[] shop = GameObject.Find("Program").GetComponents<ScreenShop>();
		return Screen() == "shop_gacha" && shop.Length == 1 && shop[0].IsReady();
	}

	static string Screen() { return AppFlow.FlowBase2.Instance().CurrentScreenName; }

	static void Tap(string path)
	{
		Device.Until(() => Shown(path) != null);
		// A user sees the button a moment before tapping it.
		EngineHost.RunSeconds(1);
		Assert.True(EngineHost.Tap(path));
	}

	// The server's answer to an op for player 1, asked straight, as the player's state stands.
	static JsonNode Server(string op) { return Device.ServerReply(op)["result"]; }

	static int EquipNum() { return (int)Server("logListGet")["equip"]["num"]; }

	static int ItemNum(int id)
	{
		foreach (JsonNode i in Server("itemListGet")["itemList"].AsArray()) if ((int)i["master_id"] == id) return (int)i["num"];
		return 0;
	}

	[Fact]
	public void AFreeGachaPlaysTheBoxShowsThePrizeAndTheServerAddsIt()
	{
		ToShop();
		int equip = EquipNum(), points = (int)Server("logListGet")["gatya_pt"];
		Tap(LIST + "item0/offset/Button0");
		Device.Until(() => Screen() == "shop_gacha_ensyutu");
		Tap("GachaMain(Clone)/GachaFree/ButtonB/ButtonB");
		Tap("GachaMain(Clone)/結果ポップアップ0/Button0");
		Assert.Equal(equip + 1, EquipNum());
		Assert.Equal(points - 100, (int)Server("logListGet")["gatya_pt"]);
		Device.Until(() => Screen() == "shop_gacha" && Shown(LIST + "item0/offset/Button0") != null);
	}

	[Fact]
	public void APaidGachaAuthorizesAndEndsUnpaidBackInTheShop()
	{
		ToShop();
		int equip = EquipNum();
		Tap(LIST + "item1/offset/Button0");
		Device.Until(() => !ShopReady(), 600);
		Device.Until(() => Screen() == "shop_gacha" && ShopReady());
		Assert.Null(Shown("ErrorBoardMain(Clone)"));
		Assert.Equal(equip, EquipNum());
	}

	// The item tab, the first item, the count picker flicked down DRAG pixels (0: left at one) and
	// the purchase button.
	static void BuyOne(int drag = 0)
	{
		ToShop();
		Tap("ItemSelectRoot(Clone)/tab1");
		Device.Until(() => Shown(LIST + "item0/タイトル") != null && Device.Find<NMHLabel>(LIST + "item0/タイトル").text == MasterDB.getItemMaster(1).name);
		Tap(LIST + "item0/offset/Button0");
		Device.Until(() => Shown("PickerRoot(Clone)") != null);
		if (drag != 0) Assert.True(EngineHost.Drag(0, drag, "PickerRoot(Clone)/uiDragObject"));
		EngineHost.RunSeconds(1);
		Tap("PopupShopItemMain(Clone)/Button0");
	}

	[Fact]
	public void BuyingAnItemEndsUnpaidAndGivesNothing()
	{
		int before = -1;
		Device.ToMyRoom("1");
		before = ItemNum(1);
		BuyOne();
		Device.Until(() => Screen() == "shop_gacha" && ShopReady() && Shown("PickerRoot(Clone)") == null);
		Assert.Null(Shown("PopupItemResultMain(Clone)"));
		Assert.Equal(before, ItemNum(1));
	}

	[Fact]
	public void APaidItemPurchaseGivesTheCountPicked()
	{
		Device.ToMyRoom("1");
		int before = ItemNum(1);
		MobageBankDebit.paid = true;
		try
		{
			BuyOne(100);
			Device.Until(() => Shown("PopupItemResultMain(Clone)/Button0") != null);
			Assert.Equal("を3個購入しました!", Device.Find<NMHLabel>("PopupItemResultMain(Clone)/メインテキスト").text);
		}
		finally
		{
			MobageBankDebit.paid = false;
		}
		Assert.Equal(before + 3, ItemNum(1));
		Tap("PopupItemResultMain(Clone)/Button0");
		Device.Until(() => Screen() == "shop_gacha" && Shown("PopupItemResultMain(Clone)") == null);
	}

	// The item transactions the server stand-in opened for player 1, in order (its state is shared with the client's session).
	static string[] ItemTransactions()
	{
		return Device.ServerData<System.Collections.Generic.Dictionary<string, JsonObject>>("Transactions").Where(t => (int)t.Value["viewer"] == 1 && (int)t.Value["type"] == 0).Select(t => t.Key).ToArray();
	}

	[Fact]
	public void TheServerGrantsNoTransactionThePaymentPlatformHasNotConfirmedPaid()
	{
		Device.ToMyRoom("1");
		int items = ItemNum(1), equip = EquipNum(), opened = ItemTransactions().Length;
		// The client's purchase: opened on the server, not paid on the platform.
		BuyOne();
		Device.Until(() => ItemTransactions().Length > opened && Screen() == "shop_gacha" && ShopReady() && Shown("PickerRoot(Clone)") == null);
		string tx = ItemTransactions()[opened];
		Assert.Equal(532, (int)Device.ServerReply("paymentResult", "{\"transaction_id\":\"" + tx + "\"}")["STATUS"]);
		// The paid gacha's transaction, opened and not paid, draws nothing either.
		string gacha = (string)Device.ServerReply("paymentStart", "{\"payment_type\":1,\"items\":[{\"item_id\":2,\"quantity\":1}]}")["result"]["transaction_id"];
		Assert.Equal(532, (int)Device.ServerReply("gatyaDo", "{\"gatya_id\":2,\"transaction_id\":\"" + gacha + "\"}")["STATUS"]);
		Assert.Equal(items, ItemNum(1));
		Assert.Equal(equip, EquipNum());
	}

	// From the sell tab's control row to the equipment choice and back.
	static void ChooseForSale(bool pick)
	{
		ToShop();
		Tap("ItemSelectRoot(Clone)/tab3");
		Device.Until(() => Shown(LIST + "item0/タイトル") != null && Device.Find<NMHLabel>(LIST + "item0/タイトル").text == "指定されていません");
		Tap(LIST + "item0/offset/ButtonAdd/ButtonLine");
		Device.Until(() => Screen() == "sell_select" && Shown(LIST + "item0/offset/Button0") != null);
		if (pick) Tap(LIST + "item0/offset/Button0");
		Tap("ItemSelectRoot(Clone)/compositionRoot/compositionButtonRoot/compositionButton");
		Device.Until(() => Screen() == "shop_gacha" && ShopReady() && Shown(LIST + "item0/offset/Button0") != null);
	}

	[Fact]
	public void SellingChosenEquipmentRemovesItAndAddsItsPrice()
	{
		ChooseForSale(true);
		int equip = EquipNum(), gold = UserData.Instance().gold;
		int price = int.Parse(Device.Find<NMHLabel>(LIST + "item1/サブタイトル").text.Replace("価格:", "").Replace(" LB$", ""));
		Tap(LIST + "item0/offset/Button1");
		Tap("PopupBoardMain(Clone)/Button0");
		Device.Until(() => Shown("PopupBoardMain(Clone)/タイトルテキスト") != null && Device.Find<NMHLabel>("PopupBoardMain(Clone)/タイトルテキスト").text == "売却完了");
		Assert.Equal(gold + price, UserData.Instance().gold);
		Assert.Equal(equip - 1, EquipNum());
		Device.Until(() => Device.Find<UILabel>("CommonPanel/お金").text == (gold + price).ToString(), 300);
	}

	[Fact]
	public void WithNothingChosenTheSellTabOffersNoSale()
	{
		int equip;
		ChooseForSale(false);
		equip = EquipNum();
		Assert.Equal("指定されていません", Device.Find<NMHLabel>(LIST + "item0/タイトル").text);
		Assert.Null(Shown(LIST + "item0/offset/Button1"));
		Assert.Null(Shown(LIST + "item1"));
		Assert.Equal(equip, EquipNum());
	}

	[Fact]
	public void TheMobacoinAndLegalPagesAreDismissedBackToTheShop()
	{
		ToShop();
		Tap("MobacoinTokusho(Clone)/mobacoinMenu/button_mobacoin");
		Device.Until(() => Screen() == "mobacoin_kounyu");
		Device.Until(() => Screen() == "shop_gacha" && ShopReady());
		Tap("MobacoinTokusho(Clone)/button_tokusho");
		Device.Until(() => Screen() == "tokusyo_hyoji");
		Device.Until(() => Screen() == "shop_gacha" && ShopReady());
	}
}
