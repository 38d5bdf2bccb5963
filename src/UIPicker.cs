/*
 * Implements a drum-style picker list in which addItem clones a hidden template under menuBase,
 * stacking items downward by itemHeight, and the Y offset of menuBase decides which item is
 * selected. Each frame Update eases menuBase to the nearest item, clamps it to the list, copies
 * the selected text to the zoom label and resets item colors. An item fires its handler on a short
 * tap through UIPickerTapHandler, or when the selection button turns selection mode off. Items
 * live in a List plus an array snapshot that addItem rebuilds.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Boo.Lang.PatternMatching;

[Serializable]
public class UIPicker : NMHBehaviour {
    // スクロールアイテムのテンプレート
    public int itemHeight;

    // 可動範囲
    public int contensYOfs;

    // アイテムの表示位置を固定するため
    public Camera baseCamera;
    public UIViewport uiViewport;

    // 親オブジェクト
    public GameObject menuLocal;

    // アイテムの基点座標
    public GameObject menuBase;

    // アイテムのテンプレート
    public GameObject sortItemBase;

    // 上部インジケータ
    public UIDragObject uiDragObject;
    public Camera menuCamera;
    public NMHLabel selectionDisplayLabel;
    public UIMessageSender selectionButton;
    public GameObject drumFrame;
    public string useLayer;

    // ユーザー入力フック
    public GameObject dragColliderObj;

    // アイテム配列
    private Item[] itemArray;

    // 編集用リスト
    private List<Item> items;

    // アイテム最下部表示位置
    private int currentY;

    // 選択機能が有効か偽か
    private bool isSelecting;

    // debug
    public bool TEST_CODE;

	public UIPicker() {
		itemHeight = 50;
		contensYOfs = -10000;
		items = new List<Item>();
	}

	// 現在の選択状態
	public int CurrentSelectedItemIndex {
		get {
			float nowPos = menuBase.transform.localPosition.y;
			// Rounds the offset to the nearest item: with itemHeight 50, y 120 gives (120+25)/50 =
			// 2.9, truncated to 2. The checked cast throws OverflowException on an out-of-range
			// offset, and with no items the clamp ends at -1.
			int nowPosI = checked((int)((nowPos + (itemHeight / 2)) / itemHeight));
			if(nowPosI < 0) nowPosI = 0;
			if(nowPosI >= items.Count) nowPosI = items.Count - 1;
			return nowPosI;
		}
	}

	// 現在の選択肢の個数
	public int ItemNum {
		get {
			return items.Count;
		}
	}

	public Item[] Items {
		get {
			return itemArray;
		}
	}

	// 初期化処理
    public void Awake() {

        // アイテムベースを非表示にしておく
        sortItemBase.SetActiveRecursively(false);

        // ビューポート設定
        if (baseCamera != null) uiViewport.sourceCamera = baseCamera;
        else baseCamera = this.gameObject.camera;

        // 表示領域の調整
        Vector3 localPos = menuLocal.gameObject.transform.localPosition;
        // menuLocal and menuCamera get the same Y offset, -10000 by default.
        localPos.y = contensYOfs;
        menuLocal.gameObject.transform.localPosition = localPos;
        Vector3 cameraPos = menuCamera.gameObject.transform.localPosition;
        cameraPos.y = contensYOfs;
        menuCamera.gameObject.transform.localPosition = cameraPos;
        activateSelection(false);

        // 選択式確定ボタン(ドラッグとはまた別に)
        if(selectionButton != null) {
        	selectionButton.SetHandler(this, delegate(object param) {
	            // アイテム2以下なら実行しない
	            if( items.Count > 2 ) toggleSelectActivation();
			});
        }

        // アイテムコールコード
        if (dragColliderObj != null) {
            UIPickerTapHandler p = dragColliderObj.SetComponent<UIPickerTapHandler>();
            // The tap handler reads the current index at both press and release, so a tap fires
            // only if the selection did not move in between.
            p.setCurrentItemGetter(delegate() {
                return this.CurrentSelectedItemIndex;
            });

            p.setHandler(null, delegate(object param) {
                int index = CurrentSelectedItemIndex;
                if (0 <= index && index < items.Count) {

                    // var itemにiteratorを渡すと要素数が増え続けてしまうのでworkaround
                    Item[] wk_array = items.ToArray();

                    Item item = wk_array[ index ];
                    if (item != null) {
                        item.invoke();
                    }
                }
            });
        }

        // TEST_CODE
        if (TEST_CODE) {
            addItem("hoge0", null, delegate(object p) { });
            addItem("hoge1", null, delegate(object p) { });
            addItem("hoge2", null, delegate(object p) { });
            addItem("hoge3", null, delegate(object p) { });
            addItem("hoge4", null, delegate(object p) { });
            if (baseCamera == null) baseCamera = Camera.main;
            activateSelection(true);
        }
    }

	// Updateに配置するもの
    public void Update() {

        updateAdjustItemY();
        updateResctrictBoundary();
        updateSelectionLabel();
        updateHightlight();
    }

	// ハイライト判定
    private void updateHightlight() {
        int index = CurrentSelectedItemIndex;

        foreach(Item item in items) {
            item.highlight(item.index == index);
        }
    }
    
	// 選択肢の調整
    private void updateAdjustItemY() {
        // Skipped while the drag is held so the list follows the pointer; once released it moves
        // 20% of the way toward the nearest item's offset per frame, e.g. y 120 toward goal 100
        // becomes 116.
        if (uiDragObject.mPressed) return;

        int nowItemIndex = CurrentSelectedItemIndex;
        int goalY = nowItemIndex * itemHeight;
        float y = menuBase.transform.localPosition.y;
        y += (goalY - y) * 0.2f;
        Vector3 pos = menuBase.transform.localPosition;
        pos.y = y;
        menuBase.transform.localPosition = pos;
    }

	// 画面領域を超えないようにする
    private void updateResctrictBoundary() {
        float y = menuBase.transform.localPosition.y;
        float max = 0;
        // Offsets run from 0 for the first item to (count-1)*itemHeight for the last; e.g. 5 items
        // of height 50 allow 0..200.
        float min = (items.Count - 1) * this.itemHeight;
        if (y < max) y = max;
        if (y > min) y = min;
        Vector3 pos = menuBase.transform.localPosition;
        pos.y = y;
        menuBase.transform.localPosition = pos;
    }

	// ズームビュー機能のラベルを更新
    private void updateSelectionLabel() {
        if (selectionDisplayLabel == null) return;
        int index = CurrentSelectedItemIndex;
        // -1 means there are no items, when itemArray may still be null.
        if (index < 0) return;
        
        selectionDisplayLabel.text = itemArray[ index ].Text;
    }
    
    public void setCameraDepth( int depth )
    {
        menuCamera.depth = depth;
    }
    
    // ドラム機能を完全にオフにする
    public void activateCompletely( bool b )
    {
        gameObject.SetActiveRecursively( b );
        // Re-hides the template, which the recursive activation above would otherwise show.
        sortItemBase.SetActiveRecursively( false );
    }

	private void toggleSelectActivation() {
		// True only when the button switches from selecting to not selecting, which confirms the
		// current item.
		bool old = this.isSelecting;
		activateSelection( !this.isSelecting );
		if( old ) {
			// The current item is chosen when the mode is turned off, after the new state is
			// applied.
			invokeCurrentItemHandler();
		}
	}

	public void activateSelection( bool b ) {
		this.uiDragObject.gameObject.SetActiveRecursively(b);
		this.menuCamera.gameObject.SetActiveRecursively(b);
		drumFrame.SetActiveRecursively(b);
		this.uiDragObject.gameObject.SetActiveRecursively(b);

		// isSelecting decides which way the next toggleSelectActivation goes.
		isSelecting = b;
	}

    public void invokeCurrentItemHandler() {
        int index = CurrentSelectedItemIndex;
        if (index < 0 || index >= items.Count) return;
        itemArray[index].invoke();
    }

    public void hideSelection() {
        activateSelection(false);
    }

    public void showSelection() {
        activateSelection(true);
    }

    public void clearItems() {
        foreach(Item item in items) {
            item.destroyMe();
        }
        items.Clear();
        // Resetting currentY makes the next added item start again at the top position.
        this.itemArray = new Item[0];
        this.currentY = 0;
    }

    public int addItem(string text, object param, System.Action<object> handler) {
        // Returns -1 without a template; otherwise the new item's index, equal to its position in
        // items.
        if (this.sortItemBase == null) return -1;
        GameObject o = MonoBehaviour.Instantiate(sortItemBase) as GameObject;
        if (o == null) throw new Boo.Lang.Runtime.AssertionFailedException("o != null");

        int index = items.Count;
        Item it = new Item(o, text, index, param, handler);
        if (!string.IsNullOrEmpty(useLayer)) it.setLayer(useLayer);
        items.Add(it);

        // メニューベースに追加
        this.menuBase.AddChild(o);

        // 座標計算
        o.SetLocalPosition(0, currentY + this.itemHeight / 2, 0);
        o.SetLocalScale(1, 1, 1);
        currentY -= this.itemHeight;

        // 配列更新
        if (this.itemArray == null || this.itemArray.Length != items.Count) {
        
			// var itemにiteratorを渡すと要素数が増え続けてしまうのでworkaround
	        Item[] wk_array = items.ToArray();
            itemArray = wk_array;
        }
        return index;
    }

    // デフォルトで選択状態とするアイテム番号を指定する
    public int setDefaultSelect(int idx) {
        if (idx < 0) idx = 0;
        if (idx >= items.Count) idx = items.Count - 1;
        // Moves the list to the item's offset at once, without easing; with an empty list idx
        // becomes -1 and the return value is -1.
        int pos = (idx * itemHeight);
        int x = pos;
        Vector3 localPos = menuBase.transform.localPosition;
        localPos.y = x;
        menuBase.transform.localPosition = localPos;
        return CurrentSelectedItemIndex;
    }
    
	// サブクラス　複数行テキスト + ハンドラー保持コンポーネント
	[Serializable]
    public class Item {
        public GameObject root;
        public NMHLabel label;
        public int index;
        public object handlerParam;
        public System.Action<object> handler;

        public Item(GameObject obj, string text, int idx, object param, System.Action<object> handler) {
            this.root = obj;
            // label may be null when no "Text" label is found; Text then reads as empty and writes
            // are ignored.
            this.label = obj.FindComponentByName<NMHLabel>("Text");
            this.index = idx;
            this.Text = text;

            this.handlerParam = param;
            this.handler = handler;
        }

        public string Text {
            get {
                return label != null ? this.label.text : string.Empty;
            }

            set {
                if (label != null) {
                    label.text = value;
                }
            }
        }

		// 子オブジェクトのレイヤー変更
		public void setLayer(string layerName) {
			if(string.IsNullOrEmpty(layerName)) return;
			NMHBehaviour.setLayerRecursively(root, layerName);
		}

		// 子オブジェクトの色リセット，写真使用時に必要
        public void highlight(bool b) {
            if (label == null) return;
            // Sets the label to opaque black for either argument value.
            label.color = new Color( 0.0f, 0.0f, 0.0f, 1.0f );
        }

        public void invoke() {
            if (this.handler == null) return;
            // The handler receives the parameter stored when the item was added.
            handler(handlerParam);
        }

        public void destroyMe() {
            GameObject.Destroy(root);
        }
    }
}
