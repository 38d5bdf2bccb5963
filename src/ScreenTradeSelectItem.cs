/*
 * Lets the user pick one weapon, armor piece, item stack or LB$ amount to add to a shared trade
 * container. SetContainer stores the container and an optional player id in static fields before
 * the screen opens. Open then builds four tabs, using that player's inventory when an id was given
 * and the user's own otherwise, and binds each tab's select button to one of three coroutines.
 * Each coroutine adds an entry, calls ScreenTradeCreate.KeepContainer and moves to the next
 * screen; bad numeric input shows an error popup that reloads this screen.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable] public class ScreenTradeSelectItem : ScreenItemSelectBase
{
    /// <summary>
    /// Shared by all instances; it must be set before Open, since the button filter and every
    /// select handler use it.
    /// </summary>
    [System.NonSerialized] protected static TradeItemContainer _container;
    private LBMoneyRetriever lbRetriever;
    
    public ScreenTradeSelectItem()
    {
        lbRetriever = new LBMoneyRetriever();
    }
    
    public static void SetContainer(TradeItemContainer c)
    {
        ScreenTradeSelectItem._container = c;
        // Resets the id so Open takes the own-inventory branch.
        ScreenTradeSelectItem._playerID = -1;
    }

    /// <summary>
    /// Any negative value means no other player; -1 is the default.
    /// </summary>
    [System.NonSerialized] protected static Int32 _playerID = -1;
    public static void SetContainer(TradeItemContainer c, int playerID)
    {
        ScreenTradeSelectItem._container = c;
        ScreenTradeSelectItem._playerID = playerID;
    }
    
    public override void Open()
    {
        // Returns true for entries that get no button: anything already in the container, and
        // equipment whose master has can_send false. TradeMoneyData and TradeItemData entries are
        // never filtered out.
        NoButtonFilter = delegate(System.Object o) {
            if (o is TradeMoneyData) return false;
            if (o is TradeItemData) return false;
            if (_container.contains(o)) return true;
            SysaTra.APIRespEquipment equipment = o as SysaTra.APIRespEquipment;
            if(equipment != null) {
                if(equipment.master.can_send == false) {
                    return true;
                }
            }
            return false;
        };
        ScreenItemSelectBase.Tab eqW; ScreenItemSelectBase.Tab eqA; ScreenItemSelectBase.Tab ite; ScreenItemSelectBase.Tab mon;
        // Both item retrievers are limited to sendable items; the weapon and armor retrievers get
        // the same true flag in both branches.
        if(_playerID < 0)
        {
            eqW = addTab("武器", new WeaponAllRetriever(true));
            eqA = addTab("防具", new ArmorAllRetriever(true));
            ItemRetriever ir = new ItemRetriever();
            ir.setCanSendOnly();
            ite = addTab("アイテム", ir);
        }
        else
        {
            eqW = addTab("武器", new WeaponAllRetriever(_playerID, true));
            eqA = addTab("防具", new ArmorAllRetriever(_playerID, true));
            ItemOthersRetriever ir = new ItemOthersRetriever(_playerID);
            ir.setCanSendOnly();
            ite = addTab("アイテム", ir);
        }
        mon = addTab("LB$", this.lbRetriever);

        // Buttons name their handlers by string, pointing at the coroutines below.
        setButton(eqW, ScreenItemSelectBase.ButtonType.NORMAL, "選択", "onSelectEquip");        
        setButton(eqA, ScreenItemSelectBase.ButtonType.NORMAL, "選択", "onSelectEquip");        
        setButton(mon, ScreenItemSelectBase.ButtonType.NORMAL, "選択", "onSelectMoney");        
        setButton(ite, ScreenItemSelectBase.ButtonType.NORMAL, "選択", "onSelectItem");

        this.initAtOpen();
    }

    public IEnumerator onSelectEquip()
    {
        // Waits one frame, then adds the selected equipment object itself.
        yield return null;
        ScreenTradeSelectItem._container.add(this.SelectedData);
        ScreenTradeCreate.KeepContainer();
        gotoNextScreen();
    }
    
    public IEnumerator onSelectItem()
    {
        // Set by the keyboard callback; the loop below polls it once per frame until text is
        // submitted.
        bool done = false;
        // キーボードViewを作成
        GameObject obj = new GameObject("__Keyboard__");
        obj.AddComponent<SoftKeyboard>();
        SoftKeyboard keyboard = obj.AddComponent<SoftKeyboard>();
        keyboard.text = "1";
        keyboard.placeholder = "アイテム数を入力してください";
        keyboard.onGetText = delegate(string text) { done = true; };
        keyboard.openKeyboard();
        while (!done) yield return null;
        // Copies the text before the keyboard object is destroyed.
        string s = String.Empty + keyboard.text;
        UnityEngine.Object.Destroy(obj);

        SysaTra.APIRespItemListGetElement item = this.SelectedData as SysaTra.APIRespItemListGetElement;
        try {
            // Empty or non-numeric text, or a value beyond Int32, throws and lands in the catch.
            int num = System.Convert.ToInt32(s);
            // Owning 5, entry 3 is accepted, 6 gives the over-count error and -1 the negative
            // error.
            if (0 <= num && num <= item.num) {
                // Stores the master id and the chosen count, not the selected element.
                ScreenTradeSelectItem._container.add(new TradeItemData((int) item.master_id, num));
                ScreenTradeCreate.KeepContainer();
                gotoNextScreen();
            } else if (num < 0) {
                Flow.openErrorPopupBoard("エラー", "0未満は入力できません", delegate {
                    this.reload();
                });
            } else {
                Flow.openErrorPopupBoard("エラー", "所持数以上は入力できません", delegate {
                    this.reload();
                });
            }
        } catch (Exception) {
            Flow.openErrorPopupBoard("エラー", "数値に間違いがあります", delegate {
                this.reload();
            });
        }
    }

    public IEnumerator onSelectMoney()
    {
        bool nameDone = false;
        // Same polling pattern as onSelectItem, with the keyboard created by FlowUtil.
        SoftKeyboard kb = FlowUtil.keyboardInput("LB$ を入力してください", delegate(string text) {
            nameDone = true;
        });
        while (!nameDone) yield return null;
        string s = String.Empty + kb.text;
        UnityEngine.Object.Destroy(kb.gameObject);
        try {
            int num = Convert.ToInt32(s);
            // Only negative amounts are rejected here; no upper bound is checked.
            if (0 <= num) {
                ScreenTradeSelectItem._container.add(new TradeMoneyData(num));
                ScreenTradeSelectItem._container.dump();
                ScreenTradeCreate.KeepContainer();
                gotoNextScreen();
            } else {
                this.Flow.openErrorPopupBoard("エラー", "0未満は入力できません", delegate {
                    this.reload();
                });
            }
        } catch (Exception) {
            this.Flow.openErrorPopupBoard("エラー", "数値に間違いがあります", delegate {
                this.reload();
            });
        }
    }
}
