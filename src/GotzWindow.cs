/*
 * Runs a modal window for writing a short message, either to send to another person (gots mode) or
 * to set one's own profile comment (comment mode). A start method fills in the text and remembers
 * the background mask state, then state1 (edit), state2 (confirm) and state3 (done) reuse three
 * shared buttons. Sending runs as a coroutine: sendGots or sendComment polls flags set by
 * asynchronous callbacks, then either calls state3 or shows an error popup. Background requests go
 * into a queue that a coroutine started in Awake drains. theEnd restores the background, calls the
 * end handler and destroys the window.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

[Serializable]
public class GotzWindow : NMHBehaviour {
    /// <summary>
    /// NONE means the blacklist answer has not arrived yet; sendGots polls until the value changes
    /// from NONE.
    /// </summary>
    [Serializable]
    public enum BlackListState {
        NONE,			// 未送信
		IN_BLACKLIST,	// ゴッツされた 403
		NOT_IN_BLACKLIST	// ゴッツされた 403ではない
    }

    public NMHLabel ウィンドウタイトルラベル;
    public GameObject ポップルート;
    public UIInput 入力;
    public NMHLabel タイトル;
    public NMHLabel 詳細説明部分;
    public NMHLabel 入力テキスト;
    public UISprite 入力テキストバック;
    public WindowChild.Button[] ボタン;
    public Camera ブラックカメラ;

    public NMHLabel TitleLabel {
        get { return ウィンドウタイトルラベル; }
    }

    public GameObject WinRoot {
        get { return ポップルート; }
    }

    public UIInput TextInput {
        get { return 入力; }
    }

    public NMHLabel Title {
        get { return タイトル; }
    }

    public NMHLabel DetailText {
        get { return 詳細説明部分; }
    }

    public NMHLabel TextLabel {
        get { return 入力テキスト; }
    }

    public UISprite TextBack {
        get { return 入力テキストバック; }
    }

    public WindowChild.Button[] Buttons {
        get { return ボタン; }
    }

	// Gui camera for the Komatta Galaxy 
	public Camera BlackCamera {
		get { return ブラックカメラ; }
	}

	/// <summary>
	/// Only startCommentMode sets this to true, so it stays false in gots mode; it picks the
	/// labels, the send coroutine and the error wording.
	/// </summary>
	private bool commentMode = false;
	/// <summary>
	/// Called with the submitted text only after profileCommentSet succeeds.
	/// </summary>
	private System.Action<string> commentSetHandler;
	/// <summary>
	/// Target person for gots mode; it is passed to the blacklist request and used as to_id and the
	/// message recipient.
	/// </summary>
	private int personID = 0;

	//行数制限付きテキスト
    [NonSerialized]
    static int GOTZ_MAX_LEN = 60;			//入力したテキストの最長バイト数
    [NonSerialized]
    static int GOTZ_TEXTAREA_LIMIT = 38;	//テキスト表示エリアの表示可能幅（全角数）

	//行数制限付きテキスト
    [NonSerialized]
    static int COMMENT_MAX_LEN = 60;		//入力したテキストの最長バイト数

	/// <summary>
	/// The setter stores the value after TrimW with GOTZ_MAX_LEN (60) and shows the WrapTextW
	/// result at width GOTZ_TEXTAREA_LIMIT (38) in TextLabel, so orgText and the label always
	/// change together.
	/// </summary>
	private string text {
        get { return this.orgText; }
        set {
            this.orgText = ExtensionModule.TrimW(value, GOTZ_MAX_LEN);
            this.TextLabel.text = ExtensionModule.WrapTextW(this.orgText, GOTZ_TEXTAREA_LIMIT);
        }
    }
    //表示テキストのオリジナル
	private string orgText;

    //入力されたテキスト
    private string inputText {
        get {
            return this.TextInput.label.text;
        }
        set {
            this.TextInput.label.text = value;
        }
    }

	/// <summary>
	/// Attached to the input object in state1 so that submitting the input re-checks whether the OK
	/// button should show.
	/// </summary>
	GotzInputHandler gotzInputHandler;

    //
    // 背景制御に用いる予定のパラメータ
    //

    [Serializable]
    public enum BgMode { DISABLE, ENABLE }

    //※background disable 制御はゴッツウィンドウでは行わないことそのかわりCompoundPanelUIで行う
    bool backgroundFlag;		//ゴッツでは不要

    bool setBackgroundFlag;	//ゴッツでは不要

    /// <summary>
    /// Called once from theEnd, which runs on cancel, on close, and from the OK button of an error
    /// popup.
    /// </summary>
    private System.Action endHandler;				//終了ハンドラ

    /// <summary>
    /// 背景描画制御リクエスト保管場所
    /// </summary>
    private Queue<BgMode> bgReqQueue = new Queue<BgMode>();

    /// <summary>
    /// 背景の現在のステートを意味する。以下のうちのどれか。
    ///    DISABLE：背景を非表示する（たいていの道中で用いられている）
    ///    ENABLE：背景を表示する（SSS で用いられる）
    /// </summary>
    private BgMode currentBackgroundState;

    /// <summary>
    /// 起動前の背景ステートを保存
    /// </summary>
    private bool prevMaskFlag;

	/// <summary>
	/// Buttons[0] is OK, Buttons[1] is cancel or correct, and Buttons[2] is close; the close button
	/// stays hidden until state3.
	/// </summary>
	public void Awake() {
		//ブラッシュアップGotzAinでは, 最初のボタンは用いない
		this.Buttons[2].activate(false);

		//----- 背景透過制御 ADD START 2012/06/05 -----
        //背景描画制御用コルーチンスタート
        StartCoroutine(this.backgroundControl());
        //----- 背景透過制御 ADD END 2012/06/05 -----
    }

	/// <summary>
	/// Falls back to an empty string if reading the master default text throws, so the window can
	/// still open.
	/// </summary>
	string defaultText() {
		try {
			return MasterDBUtil.GetCurrentGotsDefaultMasterText();
		} catch (Exception) {}

		return String.Empty;
	}
	
    /// <summary>
    /// Limits UI input to the window's buttons and text field while it is enabled, and records the
    /// window once in the static list.
    /// </summary>
    public void OnEnable() {
		List<GameObject> objs = new List<GameObject>();
		foreach (WindowChild.Button button in this.Buttons) objs.Add(button.gameObject);
        objs.Add(this.TextInput.gameObject);
        UICamera.enableOnly(objs.ToArray());
        if (!openedGotzWindows.Contains(this)) openedGotzWindows.Add(this);
    }

    /// <summary>
    /// Re-enables input on every UI element and takes the window out of the open list.
    /// </summary>
    public void OnDisable() {
        UICamera.enableAll();
        openedGotzWindows.Remove(this);
    }

    /// <summary>
    /// Shared by all instances; CloseAllGotzWindows uses it to tear down any window still open.
    /// </summary>
    [NonSerialized]
    static Boo.Lang.List<GotzWindow> openedGotzWindows = new Boo.Lang.List<GotzWindow>();

    /// <summary>
    /// Destroys every window still in the list, skipping null entries, then empties the list and
    /// shows the room again; theEnd is not called here.
    /// </summary>
    public static void CloseAllGotzWindows() {
        foreach (GotzWindow win in openedGotzWindows) {
            if (win != null) destroyNoErr(win.gameObject);
        }
        ExtensionModule.ClearAndTrim<GotzWindow>(openedGotzWindows);
        SMyRoom.MakeVisible(true);
    }

    //ゴッツ画面開始
    //endHandlerは終了した時に呼び出される
    public void startGotsMode(int pid, System.Action endHandler) {
		// The same default text goes into both the input field and the trimmed, wrapped display.
		this.inputText = this.text = this.defaultText();
        this.personID = pid;
        this.endHandler = endHandler;

		// Saved before any background request so theEnd can restore the state from before the
		// window opened.
		this.prevMaskFlag = SystemProgram.GetCommonPanelUI().IsBackgroundActivated();

		//ゴッツ画面開始
        state1();
    }

	//コメント入力画面開始
    public void startCommentMode(string t, System.Action<string> setHandler, System.Action endHandler) {
        this.commentMode = true;
        this.commentSetHandler = setHandler;
		// An empty or null t is replaced with the default text, so the edit state always starts
		// with a proposal.
		if (String.IsNullOrEmpty(t)) {
			this.inputText = this.text = t = this.defaultText();
		} else {
	        this.inputText = this.text = t;
		}

		this.endHandler = endHandler;

		this.prevMaskFlag = SystemProgram.GetCommonPanelUI().IsBackgroundActivated();

        this.state1();
    }

    /// <summary>
    /// Edit state, entered at start and again from the "修正" button in state2.
    /// </summary>
    private void state1() {
		this.reqBgEnable();			//ゴッツで必要な背景処理：背景を表示する ADD 2012/06/01

        // The hint text differs by mode; gots mode adds a second paragraph on the GP limit.
        if (commentMode) this.DetailText.text = "コメントは 30 文字以内で入力してください。\n";
        else {
	        //ex)下記のようなメッセージに変更
			//･ゴッツ(コメント)は 30 文字以内で入力してください。
			//･同じ相手へのゴッツ（コメント）で得られる GP は
			//　1 日 1 回までです。
			//
		    this.DetailText.text = "ゴッツ(コメント)は 30 文字以内で入力してください。\n";
			this.DetailText.text += "同じ相手へのゴッツ（コメント）で得られる GP は\n";
			this.DetailText.text += "1 日 1 回までです。";
		}
        this.normalTextColor();		//文字色

		if (commentMode) this.TitleLabel.text = "コメント";
        this.Title.text = string.Empty;

        // The input must be active again when coming back from state2, which hid it.
        this.TextInput.gameObject.active = true;
		this.gotzInputHandler = ExtensionModule.SetComponent<GotzInputHandler>(this.TextInput.gameObject);
		// Pressing Enter refreshes the OK button from the current input instead of sending
		// straight away.
		this.gotzInputHandler.setHandler( ()=> this.state1OkButton() );
		// Typing hides the background (DISABLE) and submitting shows it (ENABLE); both only add to
		// the queue, and backgroundControl applies them later.
		this.TextInput.InputStartHandler = (string s)=> this.reqBgDisable();	//入力開始時　ADD 2012/06/01	
		this.TextInput.SubmitHandler = (string s)=> this.reqBgEnable();			//入力終了時　ADD 2012/06/01
		// Sets the OK button from the starting text right away; e.g. an empty default leaves OK
		// hidden.
		this.state1OkButton();

        // In this state cancel closes the whole window.
        this.cancelButton("キャンセル", ()=> this.theEnd());
    }

    
    //
    // 処理高速化のための背景制御リクエスト管理
    //

    /// <summary>
    /// 背景欠去リクエスト
    /// </summary>
    private void reqBgDisable() {
        // Requests are only added here and are applied one at a time by backgroundControl.
        bgReqQueue.Enqueue(BgMode.DISABLE);
    }

    /// <summary>
    /// 背景表示リクエスト
    /// </summary>
    private void reqBgEnable() {
        bgReqQueue.Enqueue(BgMode.ENABLE);
    }

    /// <summary>
    /// 背景制御用コルーチン
    /// </summary>
    IEnumerator backgroundControl() {
        //----- 背景透過制御 ADD START 2012/06/05 -----
        while (true) {
            // Yields one frame at a time until a request exists, so an idle window costs one check
            // per frame.
            while (bgReqQueue.Count <= 0) {
                yield return null;
            }
            BgMode mode = bgReqQueue.Dequeue();
            // Requests only change the black camera when one of the two IsKomattaGalaxy checks is
            // true; otherwise they are taken from the queue and dropped.
            if (SystemProgram.IsKomattaGalaxy() || SystemProgram.IsKomattaGalaxy3()) {
                var cui = SystemProgram.GetCommonPanelUI();
                // DISABLE turns the black camera on at once; ENABLE waits 0.2 seconds before
                // turning it off.
                if (mode == BgMode.DISABLE) {
					BlackCamera.enabled = true;
				}else{
					float wait = 0.2f;
					if( 0<wait )yield return new WaitForSeconds(0.2f);
					BlackCamera.enabled = false;
				}
                // Recorded only when the request was applied; the extra yield limits this branch
                // to one request per frame.
                currentBackgroundState = mode;
                yield return null;
            }
        }
        //----- 背景透過制御 ADD END 2012/06/05 -----
    }

    /// <summary>
    /// Trims the input and keeps it as text (up to 60); e.g. "  hi " becomes "hi" and shows OK,
    /// while input of only spaces hides OK.
    /// </summary>
    private void state1OkButton() {
        this.text = this.inputText.Trim();
        if (this.text.Length > 0) {
            this.okButton("確認", ()=> this.state2() );
        } else {
            this.okButton(null, null);
        }
    }

    /// <summary>
    /// Confirm state: shows the stored text read-only and offers send or correct.
    /// </summary>
    private void state2() {
		this.reqBgEnable();			//ゴッツで必要な背景処理：背景を表示する ADD 2012/06/01
		
        this.fixedTextColor();
        this.Title.text = "下記の内容を送信します。";

        // Hiding the input here keeps the text from changing between confirm and send.
        this.TextInput.gameObject.active = false;
        // Sends the text stored in state1OkButton, not the live input field.
        this.okButton("送信", ()=> {
            if (this.commentMode) StartCoroutine(this.sendComment(this.text));
            else StartCoroutine(this.sendGots(this.text));
        });
		this.cancelButton("修正", ()=> this.state1());
    }

    /// <summary>
    /// Done state: only the close button (Buttons[2]) stays active and it leads to theEnd.
    /// </summary>
    private void state3() {
		this.reqBgEnable();			//ゴッツで必要な背景処理：背景を表示する ADD 2012/06/01
		
        this.fixedTextColor();
        if (commentMode) this.Title.text = "コメントを設定しました。";
        else this.Title.text = "ゴッツしてコメントを送りました。";

        this.DetailText.gameObject.SetActiveRecursively(false);
        this.TextInput.gameObject.active = false;
        this.activateClosebutton("閉じる", ()=> this.theEnd());
    }

    /// <summary>
    /// 終了処理を実行
    /// </summary>
    private void theEnd() {
        // Restores the background to what it was when the window opened, using prevMaskFlag,
        // before calling the end handler.
        SMyRoom.MakeVisible(true);

        CommonPanelUI cui = SystemProgram.GetCommonPanelUI();
        if (prevMaskFlag) {
            cui.EnableBackground();
        } else {
            cui.DisableBackground();
        }        
        if (endHandler != null) endHandler();
        // Any exception from Destroy is ignored so the end sequence does not stop.
        try {
            GameObject.Destroy(this.gameObject);
        } catch (Exception) { }
    }

    private void normalTextColor() {
    }

    private void fixedTextColor() {
    }

    /// <summary>
    /// A null or empty label, or a null handler, hides Buttons[0] instead of setting it.
    /// </summary>
    private void okButton(string okLabel, System.Action okHandler) {
        //OKボタンは非表示にする
        if (String.IsNullOrEmpty(okLabel) || okHandler == null) this.Buttons[0].activate(false);
        else this.Buttons[0].set(okLabel, null, CompilerGenerated.ObjectActionFromAction.Adapt(okHandler));
    }

    private void cancelButton(string label, System.Action handler) {
        this.Buttons[1].set(label, null, CompilerGenerated.ObjectActionFromAction.Adapt(handler));
    }

    /// <summary>
    /// Assumes Buttons has at least three entries; indexes 0 and 1 are hidden and 2 becomes the
    /// close button.
    /// </summary>
    private void activateClosebutton(string label, System.Action handler) {
        for (int i = 0; i < 3; ++i) {
            if (i == 2) this.Buttons[i].set(label, null, CompilerGenerated.ObjectActionFromAction.Adapt(handler));
            else this.Buttons[i].activate(false);
        }
    }

	//
    //処理高速化
    //

    IEnumerator sendGots(string input_text) {
        // Order: wait for the common panel and show loading, check the blacklist (skipped in the
        // editor), create the message, call gotsDo, then go to state3 or errorPop.
        CommonPanelUI cmnui;

        //処理中表示
        while (SystemProgram.GetCommonPanelUI() == null) yield return null;
        cmnui = SystemProgram.GetCommonPanelUI();
        cmnui.startNowLoading();

        // Its mId is the second argument of the blacklist request.
        UserData krn = UserData.Instance();

        BlackListState bstat = BlackListState.NONE;

        // In the editor bstat stays NONE, so the blacklist check passes and the flow goes on.
        if (UnityEngine.Application.isEditor) {
        } else {
			//Action<body>
            System.Action<object> succ = (object param) => {
				// A success result only counts as allowed when it is an OsaError with is404; any
				// other success payload means blocked.
				var errcode = param as OsaError;
                if (errcode != null && errcode.is404) {
					//指定したユーザによるゴッツは許可されている
					bstat = BlackListState.NOT_IN_BLACKLIST;
                } else {
					//贈られたゴッツを許可していない
					bstat = BlackListState.IN_BLACKLIST;
                }
            };
			//Action<errinfo>
            System.Action<object> fail = (object param) => {
				// A failed blacklist request is treated as not blocked, so sending still goes
				// ahead.
				bstat = BlackListState.NOT_IN_BLACKLIST;
            };

            var osu = OpenSocialUtil.getInstance();
			var r = osu.makeBlacklistApiRequest(this.personID, krn.mId, 1, 1, succ, fail);
            osu.addRequest(r);

            while (bstat == BlackListState.NONE) yield return null;
        }

        // テキストIDのデフォルトを作成（メッセージインスタンス生成に失敗したけどエラーダイアログは出したくない場合にこれを使う）
		string text_id = FlowUtil.OsaCreateMessage.makeDefaultMessageID();

        // Each early exit ends the loading display before the popup; the letter passed to errorPop
        // tells the exits apart.
        if (bstat == BlackListState.IN_BLACKLIST) {
            //指定されたユーザによるゴッツは許可されていない
			cmnui.endNowLoading();
			errorPop("B");
			yield break;
        }

		//メッセージインスタンスを生成
		FlowUtil.OsaCreateMessage r2;
		try {
			// The message is created with type "comment" for personID; an exception gives code "C"
			// and a null result gives code "R".
			r2 = FlowUtil.createMessage(input_text, this.personID, "comment");
		} catch (Exception) {
            cmnui.endNowLoading();
			errorPop("C");
            yield break;
        }
			
        if (r2 != null) {
            while (!r2.isFinished) yield return null;
			// Replaces the default ID made above with the ID of the finished message.
			text_id = r2.TextID;
        } else {
			cmnui.endNowLoading();
			errorPop("R");
			yield break;
		}
		
		// These flags are set by the callbacks below and read by the coroutine after recived
		// becomes true.
		bool error = false;
		bool apifail = false;
		bool recived = false;

		//gotsDo系リクエスト生成
		SyretixGotsDoApiArgs args = new SyretixGotsDoApiArgs{
			to_id = this.personID,
			comment_id = text_id
		};

		System.Action<SyretixApiResponse> apiSucc = (SyretixApiResponse respbody)=> {
			//通信到達
			var apiresp = new SysaTra.APIRespGotsDo(respbody.result);
			int stat = respbody.status;
			var enumst = (SyretixApiResponse.Status)stat;
			// Only an OK status updates user data; each key is read in its own try block, so a
			// missing or bad key skips just that update.
			if (respbody.status == (int)SyretixApiResponse.Status.OK) {
				krn = UserData.Instance();
				//playerUpdate
				try {
					JsonData data = respbody.result["playerUpdate"];
					if (data != null) krn.updatePlayerUpdate(data);
				} catch (Exception) {
				}
				
				//player
				try {
					JsonData data;
					//プレイヤー情報更新通知～SNSポイント表示更新
					const String NAME_OF_API = "gotsDo";
					// NAME_OF_API is the constant "gotsDo", which is none of the three excluded
					// names, so the "player" key is always read here.
					if (NAME_OF_API != "profileGet"
						&& NAME_OF_API != "battleStart"
						&& NAME_OF_API != "battleEnter"
					)
						data = respbody.result["player"];
					else
						data = null;
					if (data != null) krn.updatePlayer(data);
				} catch (Exception) {
				}

				//userUpdate
				try {
					JsonData data = respbody.result["userUpdate"];
					if (data != null) krn.updatePlayerUpdate(data);
				} catch (Exception) {
				}
			} else {
				// Any non-OK status shows a communication error here and sets error, which later
				// leads to errorPop("A").
				apifail = true;
				error = true;		//完了後にエラーポップ
				PopupBoard.CommunicationError(enumst, "$$@");
			}

			//processdone
			recived = true;
		};
		// A failed request sets the same flags as a bad status, so both paths end in
		// errorPop("A").
		System.Action<OsaError> apiFail = (OsaError errcode)=> {
			//通信リクエスト発行失敗
			error = true;
			
			//エラーポップ		
			PopupBoard.CommunicationError(errcode, "$$@");

			//processdone
			recived = true;
			apifail = true;
		};
		// The coroutine waits on recived below, so it goes on only after one of the two callbacks
		// has run.
		SyretixApi.gotsDo(args, apiSucc, apiFail);		

		while (!recived) yield return null;

		//非同期処理着地
		if (error) {
			// Loading is ended on both the error path and the success path before the next screen
			// appears.
			cmnui.endNowLoading();
			errorPop("A");
			yield break;
		}
		cmnui.endNowLoading();
		state3();
    }

    /// <summary>
    /// Sets the player's own comment: creates a "profile" message with recipient 0, waits for it,
    /// then calls profileCommentSet with its TextID.
    /// </summary>
    IEnumerator sendComment(string input_text) {
        CommonPanelUI cmnui;

        //処理中表示
        cmnui = SystemProgram.GetCommonPanelUI();
        // Unlike sendGots, this does not wait for the common panel to exist.
        cmnui.startNowLoading();

		//メッセージインスタンスを生成
		FlowUtil.OsaCreateMessage r = FlowUtil.createMessage(input_text, 0, "profile");
        while (!r.isFinished) yield return null;
        // A failed message creation shows code "M" and stops before the API call.
        if (r.isError) {
			cmnui.endNowLoading();
			errorPop("M");
			yield break;
        }

		// apifail is the single outcome flag here; neither callback shows a communication popup of
		// its own.
		bool apifail = false;		//API失敗
		bool recived = false;		//非同期処理完了

		//コメント設定リクエスト
		SyretixProfileCommentSetApiArgs args = new SyretixProfileCommentSetApiArgs{
			textdata_id = r.TextID
		};

		// The handling of an OK status matches sendGots: three separate guarded updates of user
		// data.
		System.Action<SyretixApiResponse> succ = (SyretixApiResponse respbody)=> {
			//通信到達
			var apiresp = new SysaTra.APIRespProfileCommentSet(respbody.result);
			int stat = respbody.status;
			var enumst = (SyretixApiResponse.Status)stat;
			if (respbody.status == (int)SyretixApiResponse.Status.OK) {
				var krn = UserData.Instance();
				//playerUpdate
				try {
					JsonData data = respbody.result["playerUpdate"];
					if (data != null) krn.updatePlayerUpdate(data);
				} catch (Exception) {
				}
				//player
				try {
					JsonData data;
					//プレイヤー情報更新通知～SNSポイント表示更新
					const String NAME_OF_API = "profileCommentSet";
					if (NAME_OF_API != "profileGet"
						&& NAME_OF_API != "battleStart"
						&& NAME_OF_API != "battleEnter"
					)
						data = respbody.result["player"];
					else
						data = null;
					if (data != null) krn.updatePlayer(data);
				} catch (Exception) {
				}
				//userUpdate
				try {
					JsonData data = respbody.result["userUpdate"];
					if (data != null) krn.updatePlayerUpdate(data);
				} catch (Exception) {
				}
			} else {
				// A non-OK status only sets the flag; the popup comes later from errorPop("A").
				apifail = true;
			}

			//非同期処理着地
			recived = true;
		};
		// A failed request also marks the call as received, so the wait below always ends.
		System.Action<OsaError> fail = (OsaError errcode)=> {
			//通信リクエスト発行失敗
			//非同期処理着地
			recived = true;
			apifail = true;
		};
		SyretixApi.profileCommentSet(args, succ, fail);

		while (!recived) yield return null;

		if (apifail) {
			cmnui.endNowLoading();
			errorPop("A");
			yield break;
		}

		//成功時の処理
		if (commentSetHandler != null) commentSetHandler(input_text);
		// commentSetHandler has been given the text before loading ends and the done state
		// appears.
		cmnui.endNowLoading();

		state3();
    }



	/// <summary>
	/// Shows a popup with a title and a mode-specific text ending in the given code in parentheses,
	/// e.g. code "A" in comment mode gives "コメントできませんでした(A)".
	/// </summary>
	void errorPop(String idstr) {
        PopupBoard commCreateErrDlg = PopupBoard.Create();
        commCreateErrDlg.Title = "通信エラーです";
		if (this.commentMode) commCreateErrDlg.Text = "コメントできませんでした(" + idstr + ")";
		else commCreateErrDlg.Text = "ゴッツできませんでした(" + idstr + ")";
        // The popup's OK button runs theEnd, which restores the background and calls endHandler.
        commCreateErrDlg.SetButton(0, "OK", _=> { this.theEnd(); });
        commCreateErrDlg.AddCloseHandler(0);
        // The window is destroyed right away, while the popup stays open on its own.
        GameObject.Destroy(this.gameObject);
	}



}

/// <summary>
/// Enter押下にイベントハンドラを差し込む
/// </summary>
[Serializable]
public class GotzInputHandler : NMHBehaviour {
	/// <summary>
	/// Stays null until setHandler is called; OnSubmit does nothing while it is null.
	/// </summary>
	System.Action handler = null;
	
	public void setHandler(System.Action h) {handler = h;}
	
    /// <summary>
    /// Invoked when the input on this object submits; in GotzWindow it re-runs state1OkButton.
    /// </summary>
    public void OnSubmit() {
		if (handler != null) handler();
    }
}
