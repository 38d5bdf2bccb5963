/*
 * Builds the phone-style menu. Open starts main as a coroutine, which loads the SumahoMenu prefab
 * and fills each slot with the label and screen of the menus entry at that index, plus the shared
 * click handler got. It then disables leftover slots, runs the tutorial when one is active, clears
 * the last selected friend and waits one more frame before setting ready. IsReady therefore stays
 * false until this setup is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScreenSumahoSelect : ScreenBinder
{
  [System.Serializable]
  public class Menu
  {
    public string text;
    public string screen;
    /// <summary>
    /// Optional. It is called once per run of main, and a true result puts the new marker on that
    /// slot.
    /// </summary>
    public System.Func<bool> newfunc;
  }

  [System.NonSerialized]
  static string coin = "モバコイン購入";

  SumahoMenu ui;
  bool ready;

  /// <summary>
  /// Array order is the slot order. The newfunc delegates are bound to the notification object that
  /// exists when this screen instance is created.
  /// </summary>
  Menu[] menus = new Menu []
  {
    new Menu { text = "プロフィール", screen = "prof_select" },
    new Menu { text = "連絡帳", screen = "nakama", newfunc = UserData.Instance().notification.isFriendNew },
    new Menu { text = "消耗品使う", screen = "item_use" },
    new Menu { text = "ランキング", screen = "ranking" },
    new Menu { text = "装備変更", screen = "equip_top" },
    new Menu { text = "コレクション", screen = "prof_collection_select" },
    new Menu { text = "プレゼント", screen = "present_kanryo", newfunc = UserData.Instance().notification.isItemNew },
    new Menu { text = "ゴッツ履歴", screen = "rireki_aisatsu" },
    new Menu { text = "ステータス振分", screen = "ste_furi" },
    new Menu { text = "PvP履歴", screen = "pvp_history" },
    new Menu { text = "進化合成", screen = "evo_gousei" },
    new Menu { text = coin, screen = "kakin_kounyu" },
    new Menu { text = "更新履歴", screen = "oshirase_rireki" },
    new Menu { text = "ヘルプ", screen = "help" },
    new Menu { text = "お問い合わせ", screen = "toiawase" },
    new Menu { text = "オプション", screen = "gameoption" },
    new Menu { text = "ログアウト", screen = "log_out" }
  };

  public override void Open()
  {
    StartCoroutine(main());
  }

  public override bool IsReady()
  {
    return ready;
  }

  IEnumerator main()
  {
    GameObject uio = Flow.loadResource("UI/SumahoMenu");
    if (uio == null) throw new Boo.Lang.Runtime.AssertionFailedException("uio != null");
    ui = uio.GetComponent<SumahoMenu>();
    if (ui == null) throw new Boo.Lang.Runtime.AssertionFailedException("ui != null");
    for (int i = 0; i < menus.Length; i++) {
				Menu menu = menus[i];
				ui.setMenu(i, menu.text, menu.screen, got);
				if (menu.newfunc != null && menu.newfunc()) ui.setNew(i);
    }

    var maxmenu = menus.Length;
    var num = ui.MenuNum;
    var dir = 1;
    if (num < maxmenu) dir = -1;
    // With 17 entries and MenuNum 20, dir stays 1, so slots 17, 18 and 19 are disabled.
    while (maxmenu != num) {
      int i = maxmenu;
      maxmenu += dir;
      ui.disableMenu(i);
    }

    if (TutorialBase.IsInTutorial())
      {
	TutorialBase.DisableUI();
	TutorialBase.Start("eq1-2");
	// Waits frame by frame until the tutorial reports busy, so ready is not set before the
	// tutorial has started.
	while (!TutorialBase.IsBusy())
	  yield return null;
      }

    {
	CurrentUIData cud = CurrentUIData.Instance();
	cud.resetLastSelectedFriend();
    }
    yield return null;

    ready = true;
  }

  /// <summary>
  /// A null, empty or non-string parameter does nothing.
  /// </summary>
  void got(object p)
  {
    string screen = p as string;
    if (!string.IsNullOrEmpty(screen))
      SystemProgram.ChangeAlmighty(screen);
  }
}
