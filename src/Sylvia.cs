/*
 * Shows a queued series of dialogue lines in a window, one per tap. startText fills the queue and
 * starts the main coroutine, which wraps each line to the label width and waits until the Yes
 * button is tapped. When the queue is empty the coroutine sets IsFinished for callers to poll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Sylvia : NMHBehaviour {
	
	public Sylvia() {
		テキスト1行全角文字数 = 21;
		textList = new Queue<string>();
	}
	
	// 台詞ウインドウを生成する 
	public static Sylvia Create() {
        GameObject o = instantiateResource( "UI/s_sylvia" );
        // Throws when the prefab cannot be instantiated or carries no Sylvia component.
        if (o == null) throw new Boo.Lang.Runtime.AssertionFailedException("o != null");
        Sylvia c = o.GetComponent<Sylvia>();
		if (c == null) throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
		return c;
	}

	// テストスイッチ
	public bool テストスイッチ;
	
	public NMHLabel 台詞;
	public WindowChild.Button ボタンNO;
	public WindowChild.Button ボタンYES;
    public int テキスト1行全角文字数;

	private Queue<string> textList;
	
	bool finished;
	public bool IsFinished { get {	return finished;		}	}

	public bool debug {
		get { return テストスイッチ; }
		set { テストスイッチ = value; }
	}

	public NMHLabel textLabel {
		get { return 台詞; }
	}

	public WindowChild.Button buttonNo {
		get { return ボタンNO; }
	}

	public WindowChild.Button buttonYes {
		get { return ボタンYES; }
	}

	public int text1LineCharNum {
		get { return テキスト1行全角文字数; }
	}

	// テキスト表示域のサイズに合わせて自動的に文字列を改行してラベルにセットする
	public string Text {
		get {
			return textLabel != null ? textLabel.text : string.Empty;
		}
		set {
			if( textLabel != null ) {
				textLabel.text = value.WrapText(text1LineCharNum);
			}
		}
	}

	public void startText(string[] texts) {
		finished = false;
		textList.Clear();
		foreach(string text in texts) {
			// Null and empty lines are dropped; with nothing left the coroutine runs to its end on
			// its first step, so IsFinished is already true when startText returns.
			if( !string.IsNullOrEmpty(text) ) textList.Enqueue(text);
		}
		StartCoroutine(main());
	}
	
	IEnumerator main() {

		while(textList.Count > 0) {

			// テキスト表示
			string s = textList.Dequeue();
			Text = s;
			buttonNo.activate(false);

			// ボタンイベント初期化
			bool flag = false;
			// The last line's button reads "OK", every earlier one "次へ".
			string label = textList.Count <= 0 ? "OK" : "次へ";
			buttonYes.set(
				label, 
				null, delegate(object p) {
					flag = true;
				}
			);

			// タップされるまで待つ
			while(!flag) {	yield return null;	}
		}

		finished = true;

	}

	public void destroyMe() {
		Destroy(gameObject);
	}

	// サンプルコード
	private void debugInit() {
		startText(new string[] {
			"1ほげひげひげ〜まげまげ〜まげまげ〜まげまげ〜まげまげ〜まげまげ〜",
			"2ほげひげひげ〜まげまげ〜まげまげ〜まげまげ〜まげまげ〜まげまげ〜",
			"3ほげひげひげ〜まげまげ〜まげまげ〜まげまげ〜まげまげ〜まげまげ〜",
		});
	}

	public void Awake() {
		buttonNo.activate(false);
		buttonYes.activate(false);
		debug = false;
	}

	public void Update() {
		if(debug) {
			debug = false;	// <-すぐfalseにしないと再度生成されてしまう
			debugInit();
		}
	}
	
}
