/*
 * Base for per-screen binders that sit between a screen and its AppFlow.FlowBase2. The flow is
 * injected through the Flow property, and most helpers delegate to it: navigation by name or by
 * screen option, popup boards for common error cases, and the GOTS window routines. Flow must be
 * assigned before the navigation, popup or routineGots helpers are called, since they dereference
 * it without a null check. Subclasses override the empty hooks, IsReady and reload to react to
 * screen events.
 */
using System;
using UnityEngine;
using System.Collections;

///
/// UI画面とそのバインド処理の定義クラス
/// 
/// このクラスを継承して、UI画面ごとの画面イベント関数の実装を行なう。
/// それに対応したScreenDefinitionの定義ファイルをScreenDefinitions/の下に作成しUIObjectの特性とどういう時に使われるかということをマッピングさせる。
/// 
/// これによってUI画面の構成変更に対する柔軟性を確保すると同時に、イベント処理部分の共通化を促進する。
/// 
[System.Serializable]
public class ScreenBinder: NMHBehaviour {
	private AppFlow.FlowBase2 flow;

	///
	/// UIObjectにアクセスするためのインターフェース
	/// 
	/// UIバインド処理を行うためにUIの各オブジェクトにアクセスしやすくするためのもの。
	/// 具体的な使い方は、 UIObjectEnvironmentへのリファレンスを参照。
	/// 
	public AppFlow.FlowBase2.UIObjectEnvironment UIObjects {
		get {
			// Returns null instead of throwing while no flow has been assigned.
			return flow == null ? null : flow.UIObjects;
		}
	}

	///
	/// 画面がオープンしたときに呼ばれる
	/// 
	/// サブクラスでオーバーライドして、その画面用のイベント処理の設定
	/// （たとえばボタンクリックなどのイベント設定）を共通化を考慮して行なう。
	/// 
	public override void Open() {
	}
	/// <summary>
	/// Ready immediately by default; override when the screen must wait on something first.
	/// </summary>
	public override bool IsReady() {
		return true;
	}
	///
	/// 画面がクローズしたときに呼ばれる
	/// 
	/// サブクラスでオーバーライドして、その画面用のイベント処理の後始末
	/// （たとえばボタンクリックなどのイベント設定を解除）を行なう
	/// 
	public override void Close() {
	}

	// Hooks of the list screens (ScreenItemSelectBase); the defaults do nothing.
	public virtual void initAtOpen() {
	}
	protected virtual void onTabChanged() {
	}
	protected virtual void onChangedDifferentTab() {
	}
	protected virtual void onLoad() {
	}
	protected virtual void endOfLoading() {
	}
	protected virtual void onFirstInit() {
	}
	/// <summary>
	/// Default true; override alongside onFirstInit when that step completes later.
	/// </summary>
	protected virtual bool isFirstInitFinished() {
		return true;
	}


	///
	/// フローのスクリーンオプションに設定された「next」に指定された画面に遷移する。
	/// 
	/// 
	/// これだけを使う画面は「この画面の次は、ここが遷移先として定義されている」のと同等として
	/// 扱う。
	/// 
	protected String getNextScreenName() {
		ScreenBinder self_ = this;
		return self_.Flow.getScreenOption("next");
	}


	///
	/// フローに設定された「next」に指定された遷移先へ遷移する
	/// 
	protected void gotoNextScreen() {
		ScreenBinder self_ = this;
		String nextScrn = self_.getNextScreenName();
		// A missing or empty "next" option is ignored and no transition happens, unlike
		// gotoSpecifiedScreen, which throws.
		if (String.IsNullOrEmpty(nextScrn)) return;
		self_.Flow.ChangeScreen(nextScrn);
	}

	///
	/// フローに設定された指定したスクリーンオプションに設定された画面に遷移する
	/// 
	protected void gotoSpecifiedScreen(String optionName) {
		ScreenBinder self_ = this;
		String nextScrn = self_.Flow.getScreenOption(optionName);
		// The message names both the option and the current screen, to locate the missing entry in
		// the flow definition.
		if (String.IsNullOrEmpty(nextScrn)) throw new Exception("screen option '" + optionName + "' is not defined for screen '" + self_.Flow.CurrentScreenName + "'");
		self_.Flow.ChangeScreen(nextScrn);
	}

	protected String screenOption(String optionName) {
		ScreenBinder self_ = this;
		return self_.Flow.getScreenOption(optionName);
	}

	///
	/// ひとつ前の画面に戻る。
	/// 
	protected void goPrevious() {
		ScreenBinder self_ = this;
		self_.Flow.ChangeScreen("$$@");
	}
	///
	/// 一番最初の画面（ゲームのホーム画面）に戻る
	/// 
	protected void goHome() {
		ScreenBinder self_ = this;
		self_.Flow.ChangeInitScreen();
	}

	protected void gotoScreen(String scrnname) {
		ScreenBinder self_ = this;
		self_.Flow.ChangeScreen(scrnname);
	}

	// sub-class can implements this for invoking view updates
	protected override bool reload() {
		// Default false; routineGots calls this after the window closes, so overrides redraw the
		// view there.
		return false;
	}

	// エラー表示で元に戻す
	protected void apiError(){
		ScreenBinder self_ = this;
		self_.error("通信エラー", "マイルームへ戻ります");
	}

	// エラー表示で元に戻す
	protected void error(String title, String msg){
		ScreenBinder self_ = this;
		// The popup's only button always goes to the home screen, whichever screen raised the
		// error.
		PopupBoard pb = self_.Flow.openPopupBoard();
		pb.Title = title;
		pb.AddText(msg);
		pb.SetButton(0, "戻る", _ => {
			ScreenBinder c = this;
			c.goHome();
		} );
	}

	// TP不足で戻るダイアログ
	protected void noTPErrorEquipDo(String scrn){
		ScreenBinder self_ = this;
		// Each dialog below follows this pattern: title and text, then button 0 changes to scrn;
		// the overloads without scrn pass "$$".
		PopupBoard pb = self_.Flow.openPopupBoard();
		pb.Title = "装備コスト不足";
		pb.Text = "装備できません。";
		pb.SetButton(0, "OK", _ => self_.Flow.ChangeScreen(scrn));
	}
	
	protected void noTPErrorEquipDo() {
		ScreenBinder self_ = this;
		self_.noTPErrorEquipDo("$$");
	}

	protected void noMoreGachaError(String scrn){
		ScreenBinder self_ = this;
		PopupBoard pb = self_.Flow.openPopupBoard();
		pb.Title = "もう引けません";
		pb.Text = "また今度引いてください";
		pb.SetButton(0, "OK", _ => self_.Flow.ChangeScreen(scrn));
	}
	
	protected void noMoreGachaError() {
		ScreenBinder self_ = this;
		self_.noMoreGachaError("$$");
	}

	protected void noItemForGachaError(String scrn){
		ScreenBinder self_ = this;
		PopupBoard pb = self_.Flow.openPopupBoard();
		pb.Title = "ランカーチケットが足りません";
		pb.Text = "ランカーチケットが無いので\nガチャを引けません。";
		pb.SetButton(0, "OK", _ => self_.Flow.ChangeScreen(scrn));
	}
	
	protected void noItemForGachaError() {
		ScreenBinder self_ = this;
		self_.noItemForGachaError("$$");
	}

	protected void equipNumOverError(String scrn){
		ScreenBinder self_ = this;
		PopupBoard pb = self_.Flow.openPopupBoard();
		pb.Title = "装備数オーバー";
		pb.Text = "もうこれ以上持てません。";
		pb.SetButton(0, "OK", _ => self_.Flow.ChangeScreen(scrn));
	}
	
	protected void equipNumOverError() {
		ScreenBinder self_ = this;
		self_.equipNumOverError("$$");
	}

	protected void notEnoughMoneyError(String scrn){
		ScreenBinder self_ = this;
		PopupBoard pb = self_.Flow.openPopupBoard();
		pb.Title = "購入できません";
		pb.Text = "お金がたりません";
		pb.SetButton(0, "OK", _ => self_.Flow.ChangeScreen(scrn));
	}
	
	protected void notEnoughMoneyError() {
		ScreenBinder self_ = this;
		self_.notEnoughMoneyError("$$");
	}

	protected void couldNotBuyError(String name, String scrn){
		ScreenBinder self_ = this;
		PopupBoard pb = self_.Flow.openPopupBoard();
		pb.Title = "購入できません";
		pb.Text = name + "は\n購入できません";
		pb.SetButton(0, "OK", _ => self_.Flow.ChangeScreen(scrn));
	}
	
	protected void couldNotBuyError(String name) {
		ScreenBinder self_ = this;
		self_.couldNotBuyError(name, "$$");
	}
	
	// go GOTS mode
	// 何かのレベルアップ等のイベント時にお手紙妖精演出を実行
	protected  IEnumerator routineGots(){
		// Precondition: the resource must load and carry a GotzWindow component, or an
		// AssertionFailedException is thrown before the window starts.
		UnityEngine.GameObject o = Flow.loadResource("UI/GotzWindowMain");
		if (!(o != null)) throw new Boo.Lang.Runtime.AssertionFailedException("o != null");
		GotzWindow win = o.GetComponent<GotzWindow>();
		if (!(win != null)) throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
		bool goWin = false;
		// getGotsRoutinePersonID returns 0 unless a subclass overrides it.
		int personID = getGotsRoutinePersonID();
		win.startGotsMode(personID, () => {
			goWin = true;
		} );
		
		// Run as a Unity coroutine, this loop waits one frame per pass until the window's callback
		// sets goWin; if the callback never fires, the routine never finishes.
		while (!(goWin)){
			yield return null;
		}
		
		reload();
	}
	
	// go GOTS mode
	// 指定した人のお手紙妖精演出を実行
	protected  IEnumerator routineGots(int personID){
		// Same steps as the parameterless version, but shows the given person instead of asking
		// getGotsRoutinePersonID.
		UnityEngine.GameObject o = Flow.loadResource("UI/GotzWindowMain");
		if (!(o != null)) throw new Boo.Lang.Runtime.AssertionFailedException("o != null");
		GotzWindow win = o.GetComponent<GotzWindow>();
		if (!(win != null)) throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
		bool goWin = false;
		win.startGotsMode(personID, () => {
			goWin = true;
		} );
		
		while (!(goWin)){
			yield return null;
		}
		
		reload();
	}
	protected override int getGotsRoutinePersonID() {
		return 0;
	}

	public AppFlow.FlowBase2 Flow {
		get {
			return flow;
		}
		set {
			// Assigning a flow makes UIObjects non-null and the navigation and popup helpers
			// usable.
			flow = value;
		}
	}
}
