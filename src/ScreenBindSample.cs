/*
 * Minimal ScreenBinder subclass whose Open and Close overrides do nothing, marking where a screen
 * sets up and removes its event handlers.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScreenBindSample: ScreenBinder {

	///
	/// 画面がオープンしたときに呼ばれる
	/// 
	/// サブクラスでオーバーライドして、その画面用のイベント処理の設定
	/// （たとえばボタンクリックなどのイベント設定）を共通化を考慮して行なう。
	/// 
	public override void Open() {
	}

	///
	/// 画面がクローズしたときに呼ばれる
	/// 
	/// サブクラスでオーバーライドして、その画面用のイベント処理の後始末
	/// （たとえばボタンクリックなどのイベント設定を解除）を行なう
	/// 
	public override void Close() {
	}

}
