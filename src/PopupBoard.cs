/*
 * Drives a Unity popup dialog whose labels, buttons, icons and decoration objects are set in the
 * Inspector, and provides static factories that build error dialogs from it. Create instantiates a
 * prefab and returns its PopupBoard. Awake then clears the main text, hides every button and
 * decoration and can validate the slots, after which callers fill in text and wire up buttons.
 * SetButtonText and the two-argument SetEventHandler switch a button back on. Boards flagged for
 * automatic deletion join the static openedPopups list, which DestroyAllPopups sweeps and
 * OnDestroy prunes. Error locks input to button 0 and Update keeps that lock while fatalErrorPop
 * is set, and CommunicationError maps API status codes to message text and to a scene change or an
 * application quit.
 */
using System;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class PopupBoard : NMHBehaviour
{
    /// <summary>
    /// When set, Awake fills in a placeholder title, text and button labels so the layout can be
    /// checked without any caller.
    /// </summary>
    public bool デバッグテスト;

    /// <summary>
    /// When set, Awake runs errorCheck, which only logs empty slots and never throws or changes the
    /// board.
    /// </summary>
    public bool エラーチェックする = true;

    /// <summary>
    /// Button slots indexed from 0; every method taking buttonId checks it against this array's
    /// length, and slot 0 serves as the OK button of Error boards and as the input lock target in
    /// Update.
    /// </summary>
    public WindowChild.Button[] ボタン設定 = new WindowChild.Button[0];

    public NMHLabel タイトルテキスト;

    public NMHLabel メインテキスト;

    public NMHLabel[] サブタイトル = new NMHLabel[0];

    public NMHLabel[] サブテキスト = new NMHLabel[0];

    public PopupBoard.TradingItemObject[] トレード表示 = new PopupBoard.TradingItemObject[0];

    public UISprite アイコン;

    public NMHLabel ポップ右上テキスト;

    public UISprite サブアイコン;

    /// <summary>
    /// All of these are hidden in Awake, then shown or hidden one at a time with activateDecolation
    /// and disableDecolation.
    /// </summary>
    public GameObject[] 演出 = new GameObject[0];

    /// <summary>
    /// Only boards with this set join openedPopups, so a board with it cleared survives
    /// DestroyAllPopups.
    /// </summary>
    public bool 自動削除する = true;

    /// <summary>
    /// Shared by every PopupBoard instance: Awake adds to it, OnDestroy removes from it, and
    /// DestroyAllPopups destroys its boards and empties it.
    /// </summary>
    [NonSerialized]
    protected static List<PopupBoard> openedPopups = new List<PopupBoard>();

    /// <summary>
    /// Set by Error once input is narrowed to button 0; while it is true, Update reapplies that
    /// narrowing every frame, and the custom OK handler clears it before re-enabling input.
    /// </summary>
    private bool fatalErrorPop;

    /// <summary>
    /// Records the OK handler that Error installed on button 0; the next field holds the parameter
    /// Error recorded with it.
    /// </summary>
    private System.Action<object> fatalErrorHandler;

    private object fatalErrorHandlerParam;

    /// <summary>
    /// With no title label the getter returns an empty string and the setter does nothing; Text and
    /// TopRightText follow the same rule.
    /// </summary>
    public string Title
    {
        get
        {
            return ((this._titleText != null)) ? (this._titleText.text) : "";
        }
        set
        {
            if (this._titleText != null)
            {
                this._titleText.text = value;
            }
        }
    }

    public string Text
    {
        get
        {
            return ((this._mainText != null)) ? (this._mainText.text) : "";
        }
        set
        {
            if (this._mainText != null)
            {
                this._mainText.text = value;
            }
        }
    }

    public string TopRightText
    {
        get
        {
            return ((this._topRightText != null)) ? (this._topRightText.text) : "";
        }
        set
        {
            if (this._topRightText != null)
            {
                this._topRightText.text = value;
            }
        }
    }

    /// <summary>
    /// Counts slots, null ones included, so it bounds buttonId rather than counting usable buttons.
    /// </summary>
    public int ButtonNum
    {
        get
        {
            return this._buttonInfo.Length;
        }
    }

    public int _subTextNum
    {
        get
        {
            return this._subText.Length;
        }
    }

    /// <summary>
    /// Unity calls this when the GameObject is destroyed, including the deferred destroy from
    /// destroyMe; the Contains check makes it a no-op for boards that never registered or were
    /// already dropped from the list.
    /// </summary>
    public void OnDestroy()
    {
        if (openedPopups.Contains(this))
        {
            openedPopups.Remove(this);
        }
    }

    public static void DestroyAllPopups()
    {
        // Work from a copy so that the list can be emptied after the loop and pruned by OnDestroy
        // independently of this iteration.
        PopupBoard[] _l = (PopupBoard[])((PopupBoard[])Builtins.array(typeof(PopupBoard), openedPopups));
        foreach (PopupBoard ub in ((PopupBoard[])(_l)))
        {
            // A failure while destroying one board is swallowed so the rest are still destroyed.
            try
            {
                // Unity's overloaded null test also skips boards whose objects were already
                // destroyed.
                if (ub != null)
                {
                    ub.destroyMe();
                }
            }
            catch (Exception e)
            {
            }
        }
        // Object.Destroy is deferred to the end of the frame, so this runs before those OnDestroy
        // calls, and OnDestroy tolerates entries that are no longer in the list.
        ExtensionModule.ClearAndTrim<PopupBoard>(openedPopups);
    }

    public void Awake()
    {
        // Registration happens in Awake, so a board is listed as soon as it is instantiated; Error
        // calls DestroyAllPopups before it instantiates its own board, so the new board escapes
        // that sweep.
        if (this._destroyAutomatically)
        {
            openedPopups.Add(this);
        }
        if (this._mainText != null)
        {
            this._mainText.text = "";
        }
        // Every button starts inactive and only becomes visible when a caller gives it text or a
        // handler.
        foreach (WindowChild.Button ub in this._buttonInfo as WindowChild.Button[])
        {
            ub.activate(false);
        }
        foreach (GameObject ui in this._decolations as GameObject[])
        {
            if (ui != null)
            {
                ui.SetActiveRecursively(false);
            }
        }

        if (this._enableErrorCheck)
        {
            this.errorCheck();
        }

        // Debug mode labels each button with a fixed prefix plus its index (0, 1, 2 and so on) and
        // passes that index as the handler parameter, which the handler only unboxes.
        if (this._debug)
        {
            this.Title = "testタイトル";
            this.Text = "test説明";
            int a = 0;
            foreach (WindowChild.Button ub in this._buttonInfo as WindowChild.Button[])
            {
                ub.set(new StringBuilder("ぼ").Append(((int)(a))).ToString(), (object)a, new System.Action<object>(delegate(object p)
                {
                    int n = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(p);
                }));
                a = ((int)checked(a + 1));
            }
        }
    }

    /// <summary>
    /// Reports each null entry in the button, subtitle and subtext arrays by index, and only button
    /// gaps also go to NetLogger; non-null buttons run their own check with their index as a
    /// string. For buttons [b0, null, b2], one gap is logged at index 1 and b0 and b2 are checked
    /// with "0" and "2".
    /// </summary>
    public void errorCheck()
    {
        int a = 0;
        foreach (WindowChild.Button n in this._buttonInfo as WindowChild.Button[])
        {
            if (n == null)
            {
                string msg = new StringBuilder("ボタン").Append(((int)(a))).Append("が歯抜け").ToString().ToString();

                NetLogger.AppLog(msg, "PopupBoard", 162);
                Debug.LogError(msg);
            }
            else
            {
                n.errorCheck(((int)(a)).ToString());
            }
            a = ((int)checked(a + 1));
        }
        int s;
        NMHLabel nmhLabel;
        // Zipping with range pairs each subtitle with its index, so every row is an array of
        // [index, label].
        foreach (object n1 in Builtins.zip(new object[] { Builtins.range(this._subTitle.Length), this._subTitle }))
        {
            object[] _l = (object[])((object[])RuntimeServices.Coerce(n1, typeof(object[])));
            s = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_l[0]);
            nmhLabel = (NMHLabel)RuntimeServices.Coerce(_l[1], typeof(NMHLabel));
            if (nmhLabel == null)
            {
                Debug.LogError(new StringBuilder("サブタイトル").Append(((int)(s))).Append("が歯抜け").ToString());
            }
        }
        int y;
        NMHLabel k1;
        foreach (object n2 in Builtins.zip(new object[] { Builtins.range(this._subText.Length), this._subText }))
        {
            object[] _l1 = (object[])((object[])RuntimeServices.Coerce(n2, typeof(object[])));
            y = (int)Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_l1[0]);
            k1 = (NMHLabel)RuntimeServices.Coerce(_l1[1], typeof(NMHLabel));
            if (k1 == null)
            {
                Debug.LogError(new StringBuilder("サブテキスト").Append(((int)(y))).Append("が歯抜け").ToString());
            }
        }
    }

    /// <summary>
    /// Appends s on a new line: with text "A", AddText("B") gives "A\nB". When the label is empty
    /// or null the text becomes s alone, so no leading newline appears, and a missing label makes
    /// the call a no-op.
    /// </summary>
    public void AddText(string s)
    {
        if (this._mainText == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(this._mainText.text))
        {
            this._mainText.text = RuntimeServices.op_Addition(this._mainText.text, RuntimeServices.op_Addition("\n", s));
        }
        else
        {
            this._mainText.text = s;
        }
    }

    /// <summary>
    /// Writes subtext slot n, and ignores an out-of-range n or an empty slot instead of throwing,
    /// unlike the button methods; SetSubTitle behaves the same for subtitles.
    /// </summary>
    public void SetSubText(int n, string s)
    {
        if (n >= 0 && n < this._subText.Length && this._subText[RuntimeServices.NormalizeArrayIndex(this._subText, n)] != null)
        {
            NMHLabel[] nmhLabel = this._subText;
            // The bounds test above keeps n non-negative and in range, so the runtime's index
            // normalization returns it unchanged.
            nmhLabel[RuntimeServices.NormalizeArrayIndex(nmhLabel, n)].text = s;
        }
    }

    public void SetSubTitle(int n, string s)
    {
        if (n >= 0 && n < this._subTitle.Length && this._subTitle[RuntimeServices.NormalizeArrayIndex(this._subTitle, n)] != null)
        {
            NMHLabel[] nmhLabel = this._subTitle;
            nmhLabel[RuntimeServices.NormalizeArrayIndex(nmhLabel, n)].text = s;
        }
    }

    /// <summary>
    /// While fatalErrorPop is set, input is limited to button 0 again every frame, so code
    /// elsewhere that re-enables the UI cannot unlock the screen; this needs slot 0 to exist, since
    /// GetButtonInfo throws otherwise.
    /// </summary>
    public void Update()
    {
        if (this.fatalErrorPop)
        {
            UICamera.enableOnly(this.GetButtonInfo(0).obj);
        }
    }

    /// <summary>
    /// Throws on an out-of-range buttonId but quietly skips an empty slot.
    /// </summary>
    public void ActivateButton(int buttonId, bool b)
    {
        if (buttonId < 0 || buttonId >= this._buttonInfo.Length)
        {
            throw new Exception(new StringBuilder("invalid button index:").Append(((int)(buttonId))).ToString());
        }
        WindowChild.Button[] n = this._buttonInfo;
        WindowChild.Button button = n[RuntimeServices.NormalizeArrayIndex(n, buttonId)];
        if (button != null)
        {
            button.activate(b);
        }
    }

    /// <summary>
    /// Returns the slot, which may be null, because only the index is validated; the error message
    /// gives the bad index and the array length.
    /// </summary>
    public WindowChild.Button GetButtonInfo(int buttonId)
    {
        if (buttonId < 0 || buttonId >= this._buttonInfo.Length)
        {
            throw new Exception(new StringBuilder("invalid button index:").Append(((int)(buttonId))).Append(" (0~").Append(((int)(this._buttonInfo.Length))).ToString());
        }
        WindowChild.Button[] n = this._buttonInfo;
        return n[RuntimeServices.NormalizeArrayIndex(n, buttonId)];
    }

    /// <summary>
    /// The button is activated before its label is set, so giving a button text is enough to show
    /// it.
    /// </summary>
    public void SetButtonText(int buttonId, string text)
    {
        if (buttonId < 0 || buttonId >= this._buttonInfo.Length)
        {
            throw new Exception(new StringBuilder("invalid button index:").Append(((int)(buttonId))).Append(" (0~").Append(((int)(this._buttonInfo.Length))).ToString());
        }
        this.ActivateButton(((int)(buttonId)), true);
        WindowChild.Button[] n = this._buttonInfo;
        if (n[RuntimeServices.NormalizeArrayIndex(n, buttonId)] != null)
        {
            WindowChild.Button[] n1 = this._buttonInfo;
            n1[RuntimeServices.NormalizeArrayIndex(n1, buttonId)].setText(text);
        }
    }

    /// <summary>
    /// Replaces the button's handler with one that has no parameter, activates the button and picks
    /// its click sound by slot: slots 0 through 4 each get a SoundTable sound, and slots 5 and up
    /// reuse slot 0's sound.
    /// </summary>
    private void SetEventHandler(int buttonId, System.Action<object> handler)
    {
        if (buttonId < 0 || buttonId >= this._buttonInfo.Length)
        {
            throw new Exception(new StringBuilder("invalid button index:").Append(((int)(buttonId))).ToString());
        }
        this.ActivateButton(((int)(buttonId)), true);
        WindowChild.Button[] n = this._buttonInfo;
        WindowChild.Button button = n[RuntimeServices.NormalizeArrayIndex(n, buttonId)];
        if (button != null)
        {
            button.setHandler(null, handler);
            int a = buttonId;
            if (a == 0)
            {
                button.sound = SoundTable.SE決定();
            }
            else
            {
                if (a == 1)
                {
                    button.sound = SoundTable.SE戻る();
                }
                else
                {
                    if (a == 2)
                    {
                        button.sound = SoundTable.SE通常确认();
                    }
                    else
                    {
                        if (a == 3)
                        {
                            button.sound = SoundTable.SE2択プラス();
                        }
                        else
                        {
                            if (a == 4)
                            {
                                button.sound = SoundTable.SE2択マイナス();
                            }
                            else
                            {
                                button.sound = SoundTable.SE決定();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike the two-argument overload, this one neither activates the button nor sets its sound,
    /// and a bad index raises an assertion failure instead of a plain exception.
    /// </summary>
    private void SetEventHandler(int buttonId, object param, System.Action<object> handler)
    {
        if (0 > buttonId || buttonId >= this._buttonInfo.Length)
        {
            throw new AssertionFailedException("(0 <= buttonId) and (buttonId < _buttonInfo.Length)");
        }
        WindowChild.Button[] n = this._buttonInfo;
        WindowChild.Button button = n[RuntimeServices.NormalizeArrayIndex(n, buttonId)];
        if (button != null)
        {
            button.setHandler(param, handler);
        }
    }

    /// <summary>
    /// Text first, then handler; both steps activate the button, and the handler step also assigns
    /// the slot's sound.
    /// </summary>
    public void SetButton(int buttonId, string text, System.Action<object> handler)
    {
        this.SetButtonText(((int)(buttonId)), text);
        this.SetEventHandler(((int)(buttonId)), handler);
    }

    public void SetButton(int buttonId, System.Action<object> handler)
    {
        this.SetEventHandler(((int)(buttonId)), handler);
    }

    /// <summary>
    /// SetButtonText activates the button here, but no sound is assigned because the parameterised
    /// SetEventHandler skips that step.
    /// </summary>
    public void SetButton(int buttonId, string text, object param, System.Action<object> handler)
    {
        this.SetButtonText(((int)(buttonId)), text);
        this.SetEventHandler(((int)(buttonId)), param, handler);
    }

    /// <summary>
    /// Adds a handler next to any already on the button, without activating it or changing its
    /// sound; the overload below passes param along to addHandler.
    /// </summary>
    public void AddEventHandler(int buttonId, System.Action<object> handler)
    {
        if (buttonId < 0 || buttonId >= this._buttonInfo.Length)
        {
            throw new Exception(new StringBuilder("invalid button index:").Append(((int)(buttonId))).ToString());
        }
        WindowChild.Button[] n = this._buttonInfo;
        WindowChild.Button button = n[RuntimeServices.NormalizeArrayIndex(n, buttonId)];
        if (button != null)
        {
            button.addHandler(null, handler);
        }
    }

    public void AddEventHandler(int buttonId, object param, System.Action<object> handler)
    {
        if (buttonId < 0 || buttonId >= this._buttonInfo.Length)
        {
            throw new Exception(new StringBuilder("invalid button index:").Append(((int)(buttonId))).ToString());
        }
        WindowChild.Button[] n = this._buttonInfo;
        WindowChild.Button button = n[RuntimeServices.NormalizeArrayIndex(n, buttonId)];
        if (button != null)
        {
            button.addHandler(param, handler);
        }
    }

    /// <summary>
    /// Installs a handler that destroys this board and goes through the replacing SetEventHandler,
    /// so it also activates the button and sets its sound; AddCloseHandler keeps existing handlers
    /// instead.
    /// </summary>
    public void SetCloseHandler(int buttonId)
    {
        this.SetEventHandler(((int)(buttonId)), new System.Action<object>(delegate(object p)
        {
            PopupBoard popupBoard = this;
            popupBoard.destroyMe();
        }));
    }

    /// <summary>
    /// Error uses this so the default OK button closes the board as well as running
    /// OnErrorConfirmed.
    /// </summary>
    public void AddCloseHandler(int buttonId)
    {
        this.AddEventHandler(((int)(buttonId)), new System.Action<object>(delegate(object p)
        {
            PopupBoard popupBoard = this;
            popupBoard.destroyMe();
        }));
    }

    public void SetCloseButton(int buttonId, string text)
    {
        this.SetButtonText(((int)(buttonId)), text);
        this.SetCloseHandler(((int)(buttonId)));
    }

    /// <summary>
    /// Destroys the whole GameObject rather than only this component, so OnDestroy runs and the
    /// board leaves openedPopups.
    /// </summary>
    public void destroyMe()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }

    /// <summary>
    /// A missing icon or an empty thumb leaves the icon untouched; otherwise the sprite image is
    /// set and the sprite is shifted by -10 on Z through ShiftZ.
    /// </summary>
    public void setIconAsThumbnail(string thumb)
    {
        if (this._icon == null || string.IsNullOrEmpty(thumb))
        {
            return;
        }
        ExtensionModule.SetSpriteImage(this._icon, thumb);
        ExtensionModule.ShiftZ(this._icon, -10);
    }

    public void setSubIconAsThumbnail(string thumb)
    {
        if (this._subicon == null || string.IsNullOrEmpty(thumb))
        {
            return;
        }
        ExtensionModule.SetSpriteImage(this._subicon, thumb);
        ExtensionModule.ShiftZ(this._subicon, -10);
    }

    /// <summary>
    /// Showing or hiding the sub icon is separate from setSubIconAsThumbnail, which only changes
    /// its image.
    /// </summary>
    public void activateSubIcon(bool b)
    {
        if (this._subicon != null)
        {
            this._subicon.gameObject.SetActiveRecursively(b);
        }
    }

    /// <summary>
    /// Out-of-range indices and empty slots are ignored, so callers may pass an index that a given
    /// prefab lacks.
    /// </summary>
    public void activateDecolation(int index)
    {
        if (index < 0 || index >= this._decolations.Length)
        {
            return;
        }
        GameObject[] n = this._decolations;
        GameObject decolation = n[RuntimeServices.NormalizeArrayIndex(n, index)];
        if (decolation != null)
        {
            decolation.SetActiveRecursively(true);
        }
    }

    public void disableDecolation(int index)
    {
        if (index < 0 || index >= this._decolations.Length)
        {
            return;
        }
        GameObject[] n = this._decolations;
        GameObject decolation = n[RuntimeServices.NormalizeArrayIndex(n, index)];
        if (decolation != null)
        {
            decolation.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Uses the default main popup prefab; the overload below accepts any resource path.
    /// </summary>
    public static PopupBoard Create()
    {
        return PopupBoard.Create("UI/PopupBoardMain");
    }

    public static PopupBoard Create(String prefab)
    {
        // GetComponent returns null when the prefab has no PopupBoard, and that null is passed
        // straight back to the caller.
        GameObject gameObject = (GameObject)NMHBehaviour.instantiateResource(prefab, "POPUP");
        return (PopupBoard)gameObject.GetComponent<PopupBoard>();
    }

    /// <summary>
    /// Cuts msg into chunks of lenPerLine characters, each followed by a newline, for a positive
    /// lenPerLine. "abcdefg" with 3 gives "abc\ndef\ng\n": num takes the values 0, 3 and 6 with
    /// chunk lengths 3, 3 and 1. An empty msg gives an empty string.
    /// </summary>
    private static String SplitMessage(String msg, int lenPerLine)
    {
        String str = "";
        int num = 0;
        int num1 = ((int)msg.Length);
        while (num < num1)
        {
            // The last chunk is shortened to whatever remains, so Substring stays inside msg.
            int num2 = ((int)((checked(num1 - num)) < lenPerLine ? (checked(num1 - num)) : (lenPerLine)));
            str = (String)RuntimeServices.op_Addition(str, RuntimeServices.op_Addition(msg.Substring(((int)(num)), ((int)(num2))), "\n"));
            num = ((int)checked(num + lenPerLine));
        }
        return str;
    }

    /// <summary>
    /// Shows the error board and disables all UICamera input. Unlike Error, it leaves other popups
    /// and the loading display alone, wires no button and does not set fatalErrorPop, so nothing
    /// here turns input back on.
    /// </summary>
    public static PopupBoard FatalError(String title, String msg)
    {
        SystemProgram.GetCommonPanelUI().closeWebView();
        GameObject gameObject = (GameObject)NMHBehaviour.instantiateResource("UI/ErrorBoardMain");
        PopupBoard component = (PopupBoard)gameObject.GetComponent<PopupBoard>();
        component.Title = title;
        // The message is wrapped by ExtensionModule.WrapText with width 18, the same width Error
        // uses.
        component.Text = ExtensionModule.WrapText(msg, 18);
        UICamera.disableAll();
        return component;
    }

    /// <summary>
    /// Clears every registered popup, closes the web view and the loading display, then shows the
    /// error board with a single OK button in slot 0 whose action depends on okmethod and scene.
    /// </summary>
    public static PopupBoard Error(String title, String msg, String scene, System.Action okmethod)
    {
        PopupBoard.DestroyAllPopups();
        SystemProgram.GetCommonPanelUI().closeWebView();
        CommonPanelUI commonPanelUI = SystemProgram.GetCommonPanelUI();
        commonPanelUI.killNowLoading();
        GameObject gameObject = (GameObject)NMHBehaviour.instantiateResource("UI/ErrorBoardMain");
        PopupBoard component = (PopupBoard)gameObject.GetComponent<PopupBoard>();
        component.Title = title;
        component.Text = ExtensionModule.WrapText(msg, 18);
        String str = "";
        System.Action<object> void0 = null;
        // With no okmethod the scene name rides along as the handler parameter and
        // OnErrorConfirmed changes to it; a null scene means OK only re-enables input and closes
        // the board.
        if (okmethod == null)
        {
            System.Action<object> proc1 = new System.Action<object>(PopupBoard.OnErrorConfirmed);
            void0 = proc1;
            str = (String)scene;
            component.SetButton(0, "OK", (object)scene, proc1);
            component.AddCloseHandler(0);
        }
        else
        {
            // Custom OK path: the lock is lifted and input re-enabled before okmethod runs, and the
            // board's GameObject is destroyed afterwards, so okmethod still sees the board alive.
            void0 = new System.Action<object>(delegate(object p)
            {
                component.fatalErrorPop = false;
                UICamera.enableAll();
                okmethod();
                UnityEngine.Object.Destroy(gameObject);
            });
            component.SetButton(0, "OK", void0);
        }
        // Input is enabled everywhere first and then narrowed to button 0, so the result does not
        // depend on the UI's earlier state; setting fatalErrorPop next makes Update keep that
        // narrowing.
        UICamera.enableAll();
        UICamera.enableOnly(component.GetButtonInfo(0).obj);
        component.fatalErrorPop = true;
        // On the default path str holds the scene; on the custom path it stays empty and void0 is
        // the wrapping closure.
        component.fatalErrorHandler = void0;
        component.fatalErrorHandlerParam = str;
        return component;
    }

    public static PopupBoard Error(String title, String msg, String scene)
    {
        return PopupBoard.Error(title, msg, scene, null);
    }

    /// <summary>
    /// Re-enables input, then changes scene only when the parameter is a non-null string, so a null
    /// scene from Error keeps the current scene.
    /// </summary>
    private static void OnErrorConfirmed(object p)
    {
        UICamera.enableAll();
        String str = p as String;
        if (str != null)
        {
            SystemProgram.ChangeAlmighty(str, true);
        }
    }

    public static PopupBoard CommunicationError(SyretixApiResponse.Status s, String scene)
    {
        return PopupBoard.CommunicationError(s, "", scene);
    }

    /// <summary>
    /// Relogin statuses are tested first, then reboot statuses; both show only the mapped message
    /// and quit the application on OK. Any other status shows the mapped message, a newline and
    /// msg, and OK goes to scene. For example, the maintenance status is not a relogin status but
    /// is a reboot status, so OK quits.
    /// </summary>
    public static PopupBoard CommunicationError(SyretixApiResponse.Status s, String msg, String scene)
    {
        String str = PopupBoard.errorMessage(s);
        return !PopupBoard.IsReloginError(s) ? (!PopupBoard.IsRebootError(s) ? PopupBoard.Error("通信エラー(api)", RuntimeServices.op_Addition(RuntimeServices.op_Addition(str, "\n"), msg), scene) : PopupBoard.Error("通信エラー", str, null, new System.Action(PopupBoard.QuitForReboot))) : PopupBoard.Error("通信エラー", str, null, new System.Action(PopupBoard.QuitForRelogin));
    }

    private static void QuitForRelogin()
    {
        Application.Quit();
    }

    private static void QuitForReboot()
    {
        Application.Quit();
    }

    public static PopupBoard CommunicationError(OsaError err, String scene)
    {
        return PopupBoard.CommunicationError(err, "", scene);
    }

    /// <summary>
    /// Shows a fixed network-failure message whatever err and msg hold, and OK goes to scene.
    /// </summary>
    public static PopupBoard CommunicationError(OsaError err, String msg, String scene)
    {
        return PopupBoard.Error("通信エラー", "通信に失敗しました。電波状況やネットワーク設定等を確認してください。", scene);
    }

    public static PopupBoard CommunicationError(String msg, String scene)
    {
        return PopupBoard.Error("通信エラー(etc)", msg, scene);
    }

    /// <summary>
    /// Passes a null scene, so OK runs okmethod instead of changing scene; the overload below does
    /// the same with a caller-chosen title.
    /// </summary>
    public static PopupBoard CommunicationError(String msg, System.Action okmethod)
    {
        return PopupBoard.Error("通信エラー(etc)", msg, null, okmethod);
    }

    public static PopupBoard CommunicationError(String title, String msg, System.Action okmethod)
    {
        return PopupBoard.Error(title, msg, null, okmethod);
    }

    /// <summary>
    /// Statuses in this list make CommunicationError quit the application on OK; none of them also
    /// appears in IsReloginError's list of three.
    /// </summary>
    public static bool IsRebootError(SyretixApiResponse.Status s)
    {
        return SyretixApiResponse.Status.ERR_RESTART.Equals(s) || SyretixApiResponse.Status.ERR_MAINTENANCE.Equals(s) || SyretixApiResponse.Status.ERR_ILLEGAL_CLIENT_VERSION.Equals(s) || SyretixApiResponse.Status.ERR_ILLEGAL_DATA_VERSION.Equals(s) || SyretixApiResponse.Status.ERR_ILLEGAL_ARGS.Equals(s) || SyretixApiResponse.Status.ERR_NOT_REGISTERED.Equals(s);
    }

    public static bool IsReloginError(SyretixApiResponse.Status s)
    {
        return SyretixApiResponse.Status.ERR_INVALID_SESSION.Equals(s) || SyretixApiResponse.Status.ERR_OAUTH_ERROR.Equals(s) || SyretixApiResponse.Status.ERR_ILLEGAL_USERID.Equals(s);
    }

    /// <summary>
    /// Maps each known status to its user-facing message through a chain of equality tests checked
    /// in order. Any status not listed gets a generic unknown-error message with the status
    /// appended.
    /// </summary>
    public static String errorMessage(SyretixApiResponse.Status s)
    {
        SyretixApiResponse.Status status = s;
        return (String)(SyretixApiResponse.Status.ERR_SERVER_BUSY.Equals(status) ? ("サーバーが込み合っています。しばらくしてから再度操作してみてください。") : (SyretixApiResponse.Status.ERR_RESTART.Equals(status) ? ("アプリを終了して再起動してください。") : (SyretixApiResponse.Status.ERR_MAINTENANCE.Equals(status) ? ("サーバーはメンテナンス中です。") : (SyretixApiResponse.Status.ERR_ILLEGAL_CLIENT_VERSION.Equals(status) ? ("最新のアプリに更新してください。") : (SyretixApiResponse.Status.ERR_ILLEGAL_DATA_VERSION.Equals(status) ? ("データが更新されています。再起動してください。") : (SyretixApiResponse.Status.ERR_INVALID_SESSION.Equals(status) ? ("他の端末からログインしたり、ログイン期限が切れています。再ログインしてください。") : (SyretixApiResponse.Status.ERR_ILLEGAL_ARGS.Equals(status) ? ("データエラーです。") : (SyretixApiResponse.Status.ERR_OAUTH_ERROR.Equals(status) ? ("認証エラーです。再ログインしてください。") : (SyretixApiResponse.Status.ERR_NOT_REGISTERED.Equals(status) ? ("ユーザーが登録されていません。") : (SyretixApiResponse.Status.ERR_NO_MASTER_DATA.Equals(status) ? ("マスターデータが存在しません") : (SyretixApiResponse.Status.ERR_NO_V_MONEY.Equals(status) ? ("LB$が足りません") : (SyretixApiResponse.Status.ERR_NO_R_MONEY.Equals(status) ? ("モバコインが足りません") : (SyretixApiResponse.Status.ERR_ILLEGAL_USERID.Equals(status) ? ("不正なユーザーです。") : (SyretixApiResponse.Status.ERR_NOT_FRIEND.Equals(status) ? ("仲間ではありません。") : (SyretixApiResponse.Status.ERR_ALREADY_FRIEND.Equals(status) ? ("既に仲間です。") : (SyretixApiResponse.Status.ERR_TUTORIAL_FINISHED.Equals(status) ? ("チュートリアルを終了済みです。") : (SyretixApiResponse.Status.ERR_LOGINBONUS_FINISHED.Equals(status) ? ("ログインボーナスを既に受け取り済みです。") : (SyretixApiResponse.Status.ERR_BLACK_LIST.Equals(status) ? ("ブラックリストに登録されています。") : (SyretixApiResponse.Status.ERR_ALREADY_ROOMED.Equals(status) ? ("ルームがもうあるらしいです。") : (SyretixApiResponse.Status.ERR_MATCHING_RETRY.Equals(status) ? ("サバイバルのマッチングをリトライする") : (SyretixApiResponse.Status.ERR_MATCHING_ERROR.Equals(status) ? ("サバイバルのマッチングでエラーが起きた") : (SyretixApiResponse.Status.ERR_MATCHING_TIMEOUT.Equals(status) ? ("マッチングをいくらやってもマッチングできなかった") : (SyretixApiResponse.Status.ERR_MATCHING_FINISHED.Equals(status) ? ("マッチング済み") : (SyretixApiResponse.Status.ERR_ALREADY_RECEIVED.Equals(status) ? ("プレゼントやトレードをすでに受け取っています。") : (SyretixApiResponse.Status.ERR_NGWORD.Equals(status) ? ("好ましくない単語を使っています。") : (SyretixApiResponse.Status.ERR_NO_AP.Equals(status) ? ("行動力が足りません") : (SyretixApiResponse.Status.ERR_FRIEND_FAILED.Equals(status) ? ("既に仲間として処理済みです。") : (SyretixApiResponse.Status.ERR_NO_ITEM.Equals(status) ? ("アイテムが足りません") : (SyretixApiResponse.Status.ERR_PAYMENT_FAILED.Equals(status) ? ("課金処理に失敗しました。") : (SyretixApiResponse.Status.ERR_EQUIP_NUM_OVER.Equals(status) ? ("装備品の所持数が限界を超えています") : (SyretixApiResponse.Status.ERR_TRADE_NUM_OVER.Equals(status) ? ("トレードの数が限界を超えました") : (SyretixApiResponse.Status.ERR_NO_TP.Equals(status) ? ("LB$が足りません") : (SyretixApiResponse.Status.ERR_NO_FP.Equals(status) ? ("攻撃コストが足りません") : (SyretixApiResponse.Status.ERR_CAN_NOT_SEND.Equals(status) ? ("プレゼントやトレードを遅れませんでした。") : (SyretixApiResponse.Status.ERR_NOT_GUILD_MEMBER.Equals(status) ? ("ギルメンじゃない\t") : (SyretixApiResponse.Status.ERR_ALREADY_GUILD_MEMBER.Equals(status) ? ("ギルメンです\t") : (SyretixApiResponse.Status.ERR_GUILD_FAILED_MEMBER.Equals(status) ? ("ギルメン関係の処理失敗\t") : (SyretixApiResponse.Status.ERR_INVALID_GUILD_STATE.Equals(status) ? ("ギルドが閉じていた\t") : (SyretixApiResponse.Status.ERR_NOT_GUILDMASTER.Equals(status) ? ("ギルドマスターじゃない\t") : (SyretixApiResponse.Status.ERR_NO_DP.Equals(status) ? ("防御コストが足りません") : (SyretixApiResponse.Status.ERR_NO_BOSS_BATTLE.Equals(status) ? ("このボスとは戦えません") : (new StringBuilder("原因不明のエラーです").Append(s).ToString()))))))))))))))))))))))))))))))))))))))))));
    }

    /// <summary>
    /// Read-only accessors over the serialized fields; the rest of the class reads those fields
    /// only through these.
    /// </summary>
    public bool _debug
    {
        get
        {
            return this.デバッグテスト;
        }
    }

    public bool _enableErrorCheck
    {
        get
        {
            return this.エラーチェックする;
        }
    }

    public WindowChild.Button[] _buttonInfo
    {
        get
        {
            return this.ボタン設定;
        }
    }

    public NMHLabel _titleText
    {
        get
        {
            return this.タイトルテキスト;
        }
    }

    public NMHLabel _mainText
    {
        get
        {
            return this.メインテキスト;
        }
    }

    public NMHLabel[] _subTitle
    {
        get
        {
            return this.サブタイトル;
        }
    }

    public NMHLabel[] _subText
    {
        get
        {
            return this.サブテキスト;
        }
    }

    public PopupBoard.TradingItemObject[] _tradingItems
    {
        get
        {
            return this.トレード表示;
        }
    }

    public UISprite _icon
    {
        get
        {
            return this.アイコン;
        }
    }

    public NMHLabel _topRightText
    {
        get
        {
            return this.ポップ右上テキスト;
        }
    }

    public UISprite _subicon
    {
        get
        {
            return this.サブアイコン;
        }
    }

    public GameObject[] _decolations
    {
        get
        {
            return this.演出;
        }
    }

    public bool _destroyAutomatically
    {
        get
        {
            return this.自動削除する;
        }
    }

    /// <summary>
    /// A serializable group of labels and one sprite, set up per entry in the Inspector through the
    /// parent's trade array.
    /// </summary>
    [Serializable]
    public class TradingItemObject
    {
        public NMHLabel[] テキスト = new NMHLabel[0];

        public UISprite アイコン;

        public UISprite UserIcon
        {
            get
            {
                return this._userIcon;
            }
        }

        /// <summary>
        /// Out-of-range indices and empty label slots are ignored, and getText returns an empty
        /// string for the same cases.
        /// </summary>
        public void setText(int i, string s)
        {
            if (i >= 0 && i < this._text.Length && this._text[RuntimeServices.NormalizeArrayIndex(this._text, i)] != null)
            {
                NMHLabel[] nmhLabel = this._text;
                nmhLabel[RuntimeServices.NormalizeArrayIndex(nmhLabel, i)].text = s;
            }
        }

        public string getText(int i, string s)
        {
            return ((i >= 0 && i < this._text.Length && this._text[RuntimeServices.NormalizeArrayIndex(this._text, i)] != null)) ? (this._text[RuntimeServices.NormalizeArrayIndex(this._text, i)].text) : "";
        }

        public NMHLabel[] _text
        {
            get
            {
                return this.テキスト;
            }
        }

        public UISprite _userIcon
        {
            get
            {
                return this.アイコン;
            }
        }
    }
}
