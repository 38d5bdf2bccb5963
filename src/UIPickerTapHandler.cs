/*
 * Turns a press and release into a tap on the picker's current item. OnDown records the item index
 * and position and resets a timer. OnUp fires the handler only when the index is unchanged and
 * non-negative, the pointer moved less than 8 units and less than a second has passed.
 */
using System;

using UnityEngine;

[Serializable]
public class UIPickerTapHandler : NMHBehaviour {
    System.Func<int> idGetter;
	System.Action<object> handler;
	object handlerParam;

	// タッチしたアイテムの番号
	int touchedItemID;

    // touchした最終位置、adjust値
	Vector3 lastTouchedPos;

    // 描画座標調整用カウンタ
    float timer = 0;

	public UIPickerTapHandler() {
		touchedItemID = -9999;
	}
	
	public void setCurrentItemGetter(System.Func<int> idGetter) {
		this.idGetter = idGetter;
	}

	public void setHandler(object param, System.Action<object> handler) {
		this.handler = handler;
		handlerParam = param;
	}

	public void OnDown(Vector3 p) {
		if(idGetter != null) touchedItemID = idGetter.Invoke();
		lastTouchedPos = p;
        timer = 0;
	}

	public void OnUp(Vector3 p) {
        int currentItem = default(int);
        if(idGetter != null) currentItem = idGetter.Invoke();

        float dist = Vector3.Distance(lastTouchedPos, p);
    	if(touchedItemID >= 0 && currentItem == touchedItemID && dist < 8 && timer < 1.0f) {
Debug.Log("distance " + dist + " timer " + timer);
            if(handler != null) handler.Invoke(handlerParam);
    	}

    	// A negative id makes any later release without a fresh press fail the check.
    	touchedItemID = -999;
	}

    public void Update() {
        timer += Time.deltaTime;
    }

}
