/// <summary>
/// アイテム＆装備一覧の基本となるコンテナ的立ち位置
/// </summary>
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[System.Serializable]
public class SelectItem : NMHBehaviour
{
    /// <summary>
    /// Hides the base class's _instance with a static field of this class's own type.
    /// </summary>
    protected static new SelectItem _instance = null;
    
    /// <summary>
    /// When true, Awake fills in sample tabs and picker items, opens the window and lays sample
    /// children into it.
    /// </summary>
    public bool TEST_CODE = false;
    
    public Camera myCamera;
    
    /// <summary>
    /// TAB_MIN_WIDTH and TAB_PADDING are the base tab width and the gap between tabs that
    /// arrangeTabs uses.
    /// </summary>
    private static int TAB_MIN_WIDTH = 80;
    private static int TAB_PADDING = 3;
    
    /// <summary>
    /// Height given to the window when openWindow creates it.
    /// </summary>
    public int defaultWindowHeight = 560;
    
    ////////////////////////////////   object
    
    public GameObject itemSelectBar;
    /// <summary>
    /// Update copies this object's world x and y onto the window every frame, so the window follows
    /// it.
    /// </summary>
    public GameObject windowPosition;
    
    /// <summary>
    /// Does nothing when the object is null; otherwise turns the object and all of its children on
    /// or off together.
    /// </summary>
    public static void activate( GameObject o, bool b )
    {
        if (null == o)
            return ;
        
        o.SetActiveRecursively(b);
    }
    
    /// <summary>
    /// Same as the GameObject overload, but for a widget, and it also returns when the widget has
    /// no gameObject.
    /// </summary>
    public static void activate(UIWidget w, bool b)
    {
        if ((null == w) || (null == w.gameObject))
            return;
        
        w.gameObject.SetActiveRecursively(b);
    }
    
    /// <summary>
    /// Holds a list of parameter and callback pairs and hooks one delegate onto the UIMessageSender
    /// of touchable(). A single touch then runs every stored pair in the order it was added.
    /// </summary>
    [System.Serializable]
    public class TouchObject
    {
        public TouchObject()
        {
            handlers = new List<Handler>();
        }
        /// <summary>
        /// Subclasses must override this to name the object that carries the UIMessageSender; the
        /// base version throws, so calling addHandler on a plain TouchObject fails.
        /// </summary>
        protected virtual GameObject touchable()
        {
            throw new Exception("TouchObject.touchable()");
        }
        private List<Handler> handlers;
        
        /// <summary>
        /// Replaces every stored handler. A null handler leaves the list empty, so a later touch
        /// runs nothing.
        /// </summary>
        public void setHandler(System.Action<object> _handler)
        {
            clearHandlers();
            
            if (null == _handler)
                return;
            
            addHandler(null, _handler);
        }
        public void setHandler(object _param, System.Action<object> _handler)
        {
            clearHandlers();
            
            if (null == _handler)
                return;
            
            addHandler(_param, _handler);
        }
        
        public void addHandler(System.Action<object> _handler)
        {
            if (null == _handler)
                return;
            
            addHandler(null, _handler);
        }
        
        /// <summary>
        /// Stores the pair only when touchable() has a UIMessageSender; without one, the call
        /// returns and nothing is stored. The delegate given to the sender calls invokeHandler, so
        /// all stored pairs run, not just this one.
        /// </summary>
        public void addHandler(object _param, System.Action<object> _handler)
        {
            if (null == _handler)
                return;
            
            UIMessageSender s = touchable().GetComponent<UIMessageSender>();
            
            if (null == s)
                return;
            
            handlers.Add(new Handler(_param, _handler));
            s.SetHandler(null, delegate {
                invokeHandler();
            });
        }
        
        public void invokeHandler()
        {
            // Loops over an array copy of the list, so a handler that clears or replaces the
            // handlers does not change the run already in progress.
            foreach (Handler h in Boo.Lang.Builtins.array(typeof(Handler), handlers))
                h.invoke();
        }
        
        public void clearHandlers()
        {
            handlers.Clear();
        }

        /// <summary>
        /// One stored callback together with the fixed argument it is called with.
        /// </summary>
        [System.Serializable]
        public class Handler
        {
            private System.Action<object> handler;
            private object param;
            
            public Handler(object _param, System.Action<object> _handler)
            {
                handler = _handler;
                param   = _param;
            }
            
            /// <summary>
            /// A null callback is skipped; otherwise it receives the param stored at construction,
            /// which may be null.
            /// </summary>
            public void invoke()
            {
                if (null == handler)
                    return;
                
                handler(param);
            }
        }
    }
    
    /// <summary>
    /// Fixed pool of tab slots, used in order from index 0; only the first currentTabNum slots are
    /// in use.
    /// </summary>
    public Tab[] tabObjects = new Tab[7];
    /// <summary>
    /// Builds a new array on each access, with the sort picker at 0 and the title picker at 1, so a
    /// MenuType value cast to int picks its picker.
    /// </summary>
    public UIPicker[] Menues { get { return new UIPicker[]{sortPicker, titlePicker}; } }
    /// <summary>
    /// The in-use part of tabObjects, from slot 0 up to but not including currentTabNum.
    /// </summary>
    public Tab[] Tabs { get { return (Tab[])Boo.Lang.Runtime.RuntimeServices.GetRange2((System.Array)tabObjects, (int)0, (int)currentTabNum); } }
    public UIPicker sortPicker;
    public UIPicker titlePicker;
    
    public GameObject footerRoot;
    public UIMessageSender buttonPrev;
    public UIMessageSender buttonNext;
    
    public NMHLabel buttonPrevLabel;
    public NMHLabel buttonNextLabel;
    
    public NMHLabel pageInfo;
    
    public GameObject compositionRoot;
    public GameObject compositionButtonRoot;
    public UIMessageSender compositionButton;
    public NMHLabel compositionButtonText;
    
    public GameObject noPickerTitleBar;
    public GameObject pickerTitleBar;
    public NMHLabel noPickerTitleText;
    
    /// <summary>
    /// Count of tabs in use, which is also the index of the next free slot.
    /// </summary>
    private int currentTabNum = 0;
    private WindowRoot window;
    
    ////////////////////////////////   member function
    
    public void Awake()
    {
        // Awake resets the screen to an empty state: no tabs, blank page info, both footers
        // hidden, and the picker title bar shown.
        foreach (Tab i in tabObjects)
            i.init();
        sortPicker.hideSelection();
        titlePicker.hideSelection();
        // Draws the pickers one depth above this camera, so they render over it; for example, a
        // depth of 2 gives 3.
        sortPicker.setCameraDepth((int)(myCamera.depth + 1));
        titlePicker.setCameraDepth((int)(myCamera.depth + 1));
        clearAllTabs();
        setPageInfoText(string.Empty);
        
        disableFooter();
        disableCompositionFooter();
        disableNoPickerTitle();
        
        if ( TEST_CODE )
        {
            addTab("ほげ", delegate {});
            addTab("ひげひげひげ", delegate {});
            addTab("はげ", delegate {});
            addItem( MenuType.SORT, "hoge1",  "para1",  delegate( System.Object p ) {});
            addItem( MenuType.SORT, "hoge2",  "para2",  delegate( System.Object p ) {});
            addItem( MenuType.SORT, "hoge3",  "para3",  delegate( System.Object p ) {});
            addItem( MenuType.SORT, "hoge4",  "para4",  delegate( System.Object p ) {});
            addItem( MenuType.TITLE,   "hoge1*", "para101",  delegate( System.Object p ) {});
            addItem( MenuType.TITLE,   "hoge2*", "para102",  delegate( System.Object p ) {});
            addItem( MenuType.TITLE,   "hoge3*", "para103",  delegate( System.Object p ) {});
            addItem( MenuType.TITLE,   "hoge4*", "para104",  delegate( System.Object p ) {});
            
            openWindow();
            addTestItems(); // テスト的にアイテムを敷き詰める
        }
    }
    
    /// <summary>
    /// The values double as indices into Menues, so their order must match the order of the pickers
    /// there.
    /// </summary>
    public enum MenuType
    {
        SORT = 0,
        TITLE = 1
    };
    
    ////////////////////////////////   handling tabs
    
    [System.Serializable]
    public class Tab : TouchObject
    {
        /// <summary>
        /// Tab is one tab slot. root holds the collider, onObj and onText are the selected look,
        /// and offObj and offText are the unselected look.
        /// </summary>
        public GameObject root;
        public UISlicedSprite onObj;
        public UISlicedSprite offObj;
        public NMHLabel onText;
        public NMHLabel offText;
        #region user-define members
        private static Color defColor = new Color(0.4844f, 0.9760f, 0.1954f);
        private static Color selectColor = new Color(0, 0, 0);
        #endregion
        
        /// <summary>
        /// Reading gives the selected label's text. Setting null or empty hides the whole tab and
        /// leaves both labels unchanged; any other value shows the tab and writes the value to both
        /// labels.
        /// </summary>
        public string Text { get {
            return onText.text;
        } set {
            if (string.IsNullOrEmpty(value))
                disable();
            else {
                enable();
                onText.text = value;
                offText.text = value;
            }
        }}
        
        public void init()
        {
            
        }
        public void enable()
        {
            activate(root, true);
        }
        public void disable()
        {
            activate(root, false);
        }
        /// <summary>
        /// on and off switch between the selected and unselected sprite and label; root's
        /// visibility is not changed.
        /// </summary>
        public void on()
        {
            activate(onObj, true);
            activate(offObj, false);
            activate(onText, true);
            activate(offText, false);
        }
        public void off()
        {
            activate(onObj, false);
            activate(offObj, true);
            activate(onText, false);
            activate(offText, true);
        }
        
        /// <summary>
        /// Stretches both sprites to width w through their x scale and centres both labels at w/2.
        /// It also sizes the root's BoxCollider, when there is one, to w wide and centred at w/2,
        /// so the touch area matches the drawn tab. For w = 80, the sprites get scale 80 and the
        /// labels and collider centre sit at x 40.
        /// </summary>
        public void setTabWidth( float w )
        {
            
            {
                float x = w;
                var scale = onObj.gameObject.transform.localScale;
                scale.x = x;
                onObj.gameObject.transform.localScale = scale;
            }
            {
                float x = w;
                var scale = offObj.gameObject.transform.localScale;
                scale.x = x;
                offObj.gameObject.transform.localScale = scale;
            }
            
            {
                float x =  w * 0.5f;
                var pos = onText.gameObject.transform.localPosition;
                pos.x = x;
                onText.gameObject.transform.localPosition = pos;
            }
            {
                float x =  w * 0.5f;
                var pos = offText.gameObject.transform.localPosition;
                pos.x = x;
                offText.gameObject.transform.localPosition = pos;
            }
            
            var c = root.GetComponent<BoxCollider>();
            if (null != c)
            {
                float x = w;
                var size = c.size;
                size.x = x;
                c.size = size;
                
                x =  w * 0.5f;
                var pos = c.center;
                pos.x = x;
                c.center = pos;
            }
        }
        
        /// <summary>
        /// Moves only root on the local x axis; the sprites and labels move with it as its
        /// children.
        /// </summary>
        public void setXPos( float x )
        {
            var pos = root.transform.localPosition;
            pos.x = x;
            root.transform.localPosition = pos;
        }
        
        public void setXW(float x, float w)
        {
            setXPos(x);
            setTabWidth(w);
        }
        protected override GameObject touchable() { return root; } // drives TouchObject
    }
    
    /// <summary>
    /// Hides every slot, not just the ones in use, and resets the count. Old handlers stay stored
    /// until addTab reuses the slot and its setHandler replaces them.
    /// </summary>
    public void clearAllTabs()
    {
        foreach (Tab i in tabObjects)
            i.disable();
        
        currentTabNum = 0;
    }
    public int TabNum { get { return currentTabNum; } }
    
    /// <summary>
    /// Only the slots in use are switched to the unselected look.
    /// </summary>
    private void offAllTabs()
    {
        int i;
        for (i = 0; i < currentTabNum; ++i)
            tabObjects[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(tabObjects, (int)i)].off();
    }
    
    /// <summary>
    /// Fills the next free slot and returns its index; when every slot is taken it returns 0 and
    /// adds nothing.
    /// </summary>
    public int addTab( string text, object param, System.Action<object> handler )
    {
        if (currentTabNum >= tabObjects.Length) // overflow
            return 0;
        
        Tab tab = tabObjects[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)tabObjects, (int)currentTabNum)];
        // Empty text hides this slot, but it still counts as a used tab.
        tab.Text = text;
        
        // The first tab added starts selected, and every later one starts unselected.
        if (0 == currentTabNum)
            tab.on();
        else
            tab.off();
        
        // param and handler are packed into one array, because a Handler carries only one
        // argument. When the tab is touched, the caller's handler runs with param first, then this
        // tab becomes the only selected one and the tab sound plays. Each call captures its own
        // tab slot.
        tab.setHandler( new object[]{param, handler}, delegate (object o) {
            object[] p = (object[])o;
            if (null != p[1])
                ((System.Action<object>)p[1]).Invoke(p[0]);
            
            offAllTabs();
            tab.on();
            
            SoundTable.play_tabButton();
        });
        // Post-increment, so oldNum is the index of the tab just added.
        int oldNum = currentTabNum++;
        
        // Laying out again after each add recomputes one shared width for all tabs in use.
        arrangeTabs();
        
        return oldNum;
    }
    
    public int addTab( string text, System.Action<object> handler )
    {
        return addTab( text, null, handler );
    }
    
    public Tab getTab( int i )
    {
        if ( i < 0 || i >= currentTabNum )
            return null;
        
        return tabObjects[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)tabObjects, (int)i)];
    }
    
    /// <summary>
    /// Changes only how the tabs look; the tab's handlers are not run.
    /// </summary>
    public Tab highlightTab( int i )
    {
        if (0 > i || i >= currentTabNum)
            return null;
        
        offAllTabs();
        Tab r = tabObjects[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)tabObjects, (int)i)];
        r.on();
        
        return r;
    }
    
    /// <summary>
    /// Runs the tab's handlers as if it had been touched, so it also selects the tab and plays the
    /// sound. An index outside the tabs in use is ignored.
    /// </summary>
    public void invokeTabHandler(int i)
    {
        if (i < 0 || i >= currentTabNum)
            return;
        tabObjects[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)tabObjects, (int)i)].invokeHandler();
    }
    
    /// <summary>
    /// Gives every tab in use the same width, taken from the longest text. Up to 3 characters gets
    /// 80, and each extra character adds 20. If the whole row, padding included, stays under 336,
    /// the width grows by 1.3. For example, two tabs whose longest text is 6 characters get 140; 2
    /// × 143 = 286 is under 336, so the width becomes 182 and the tabs sit at x 0 and 185.
    /// </summary>
    private void arrangeTabs()
    {
        //　要素数最大のタブを調べる
        int maxne = 0;
        foreach (Tab i in (Tab[])(object)Boo.Lang.Runtime.RuntimeServices.GetRange2((System.Array)tabObjects, (int)0, (int)currentTabNum))
            if (maxne < i.Text.Length)
                maxne = i.Text.Length;
        
        int w;
        if (maxne <= 3)
            w = TAB_MIN_WIDTH;
        else
            w = TAB_MIN_WIDTH + 20 * (maxne - 3);
        
        // In the test setup, three tabs of width 140 give 3 × 143 = 429, which is not under 336,
        // so the width stays 140 and the tabs sit at 0, 143 and 286.
        if ((w + TAB_PADDING) * currentTabNum < 336)
            w = (int)(w * 1.3f);
        
        int x = 0;
        foreach (Tab i in (Tab[])(object)Boo.Lang.Runtime.RuntimeServices.GetRange2((System.Array)tabObjects, (int)0, (int)currentTabNum))
        {   
            i.setXW(x, w);
            x += w + TAB_PADDING;
        }
    }
    
    /// <summary>
    /// Empties only the picker that type selects.
    /// </summary>
    public void clearItems( MenuType type )
    {
        Menues[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)Menues, (int)type)].clearItems();
    }
    
    public void clearAllItems()
    {
        foreach (UIPicker i in Menues)
            i.clearItems();
    }
    
    public void addItem( MenuType type, string text, object param, System.Action<object> handler)
    {
        Menues[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)Menues, (int)type)].addItem(text, param, handler);
    }
    public void addItem( MenuType type, string text, System.Action<object> handler) { addItem(type, text, null, handler); }
    public void addTitleItem( string text, object param, System.Action<object> handler) { addItem(MenuType.TITLE, text, param, handler); }
    public void addTitleItem( string text, System.Action<object> handler) { addItem(MenuType.TITLE, text, null, handler); }
    public void addSortItem( string text, object param, System.Action<object> handler) { addItem(MenuType.SORT, text, param, handler); }
    public void addSortItem( string text, System.Action<object> handler) { addItem(MenuType.SORT, text, null, handler); }
    
    /// <summary>
    /// Index 1 in Menues is the title picker, and index 0 on setDefaultSortItem is the sort picker;
    /// each method returns what that picker's setDefaultSelect returns.
    /// </summary>
    public int setDefaultTitleItem( int index )
    {
        return Menues[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)Menues, (int)1)].setDefaultSelect(index);
    }
    
    public int setDefaultSortItem( int index )
    {
        return Menues[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)Menues, (int)0)].setDefaultSelect(index);
    }
    
    /// <summary>
    /// Item count of the picker that type selects.
    /// </summary>
    public int getItemNum(MenuType type)
    {
        return Menues[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex((System.Array)Menues, (int)type)].ItemNum;
    }
    
    ////////////////////////////////   handling windows
    
    public WindowRoot Window { get { return window; } }
    
    /// <summary>
    /// Creates the window only on the first call; later calls return the same instance. Because it
    /// is parented under this object, destroyMe removes it too.
    /// </summary>
    public WindowRoot openWindow()
    {
        if (null != window)
            return window;
        
        window = WindowRoot.Create();
        window.setLayer("WINDOWROOT", "WINDOWROOTC");
        window.activateTitle(false); // とりあえず縦一列なので、タイトルバーは出さないようにしておく
        // Y is only a starting value, since Update overwrites X and Y from windowPosition every
        // frame.
        window.Y = 0;
        window.Height = defaultWindowHeight;
        
        window.gameObject.SetParent(gameObject);
        return window;
    }
    
    /// <summary>
    /// Does nothing before openWindow has created a window.
    /// </summary>
    public void resetWindowContentCameraPosition()
    {
        if (null != window)
            window.resetContentCameraPosition();
    }
    
    public void enableFooter() {
        footerRoot.SetActiveRecursively(true);
    }
    public bool isEnabledFooter() { return footerRoot.active; }
    public void disableFooter() {
        footerRoot.SetActiveRecursively(false);
    }
    
    public bool isEnabledCompositionFooter() { return compositionRoot.active; }
    
    /// <summary>
    /// Shows the footer, then the button root and the button when they are set, and makes a touch
    /// on the button call m.
    /// </summary>
    public void enableCompositionFooter(Action m)
    {
        compositionRoot.SetActiveRecursively(true);
        if (null != compositionButtonRoot)
            compositionButtonRoot.SetActiveRecursively(true);
        if (null != compositionButton)
            compositionButton.gameObject.SetActiveRecursively(true);
        compositionButton.SetHandler(delegate { m(); });
    }
    /// <summary>
    /// The label is written even when it is empty, unlike in enablePrev and enableNext.
    /// </summary>
    public void enableCompositionFooter(string label, Action m)
    {
        enableCompositionFooter(m);
        if (null != compositionButtonText)
            compositionButtonText.text = label;
    }
    /// <summary>
    /// hideCompositionButton and showCompositionButton toggle only the button root; the rest of the
    /// footer stays as it is.
    /// </summary>
    public void hideCompositionButton() { compositionButtonRoot.SetActiveRecursively(false); }
    public void showCompositionButton() { compositionButtonRoot.SetActiveRecursively(true); }
    public void disableCompositionFooter() {
        compositionRoot.SetActiveRecursively(false);
    }
    
    /// <summary>
    /// Shows the picker title bar and both pickers in place of the plain title bar.
    /// </summary>
    public void disableNoPickerTitle() {
        noPickerTitleBar.SetActiveRecursively(false);
        pickerTitleBar.SetActiveRecursively(true);
        sortPicker  .activateCompletely(true);
        titlePicker .activateCompletely(true);
    }
    /// <summary>
    /// Same as disableNoPickerTitle, but the pickers' current selections are also hidden.
    /// </summary>
    public void disableNoPickerTitleOnly() {
        noPickerTitleBar.SetActiveRecursively(false);
        pickerTitleBar.SetActiveRecursively(true);
        sortPicker  .activateCompletely(true);
        titlePicker .activateCompletely(true);
        sortPicker.hideSelection();
        titlePicker.hideSelection();
    }
    /// <summary>
    /// Replaces the picker title bar with a plain bar showing text, and switches both pickers off
    /// completely.
    /// </summary>
    public void enableNoPickerTitle(string text) {
        noPickerTitleBar.SetActiveRecursively(true);
        pickerTitleBar.SetActiveRecursively(false);
        noPickerTitleText.text = text;
        sortPicker  .activateCompletely(false);
        titlePicker .activateCompletely(false);
    }
    
    public void disablePrev() {
        buttonPrev.gameObject.SetActiveRecursively(false);
    }
    
    public void disableNext() {
        buttonNext.gameObject.SetActiveRecursively(false);
    }
    
    public void enablePrev( Action m ) { enablePrev(null, m); }
    /// <summary>
    /// The label is replaced only when it is non-empty, so a null label keeps the previous text.
    /// Each call installs a new touch handler that calls m.
    /// </summary>
    public void enablePrev( string label, Action m )
    {
        buttonPrev.gameObject.SetActiveRecursively(true);
        buttonPrev.SetHandler(delegate { m(); });
        
        if ( null != buttonPrevLabel && !string.IsNullOrEmpty(label) )
            buttonPrevLabel.text = label;
    }
    
    public void enableNext( Action m ) { enableNext(null, m); }
    public void enableNext( string label, Action m )
    {
        buttonNext.gameObject.SetActiveRecursively(true);
        buttonNext.SetHandler(delegate { m(); });
        
        if ( null != buttonNextLabel && !string.IsNullOrEmpty(label) )
            buttonNextLabel.text = label;
    }
    
    /// <summary>
    /// Awake sets this to an empty string.
    /// </summary>
    public void setPageInfoText( string s )
    {
        pageInfo.text = s;
    }
    
    /// <summary>
    /// The window follows windowPosition's world position each frame; before openWindow nothing
    /// moves.
    /// </summary>
    public void Update()
    {
        if (null != window) {
            window.X = windowPosition.transform.position.x;
            window.Y = windowPosition.transform.position.y;
        }
    }

   /// <summary>
   /// Needs an open window and returns without doing anything otherwise. It adds two children of
   /// each of the types ITEM, FRIEND, TEXT, GIFT and TRADE, titled item0 and item1 with labels such
   /// as "item0 label", each with one button in slot 0. It then adds two SERIES children with
   /// buttons in slots 0 to 4.
   /// </summary>
   public void addTestItems()
   {
      if (null == window)
         return;

      int n;
      WindowChild w;
      for (n = 0; n < 2; n++) {
         w = window.newChild(WindowChild.CType.ITEM);
         w.Title = new StringBuilder("item").Append(n).ToString();
         w.Label = new StringBuilder("item").Append(n).Append(" label").ToString();
         w.setButton(0, "ボタン", delegate {});
      } 

      for (n = 0; n < 2; n++) {
         w = window.newChild(WindowChild.CType.FRIEND);
         w.Title = new StringBuilder("item").Append(n).ToString();
         w.Label = new StringBuilder("item").Append(n).Append(" label").ToString();
         w.setButton(0, "ボタン", delegate {});
      } 

      for (n = 0; n < 2; n++) {
         w = window.newChild(WindowChild.CType.TEXT);
         w.Title = new StringBuilder("item").Append(n).ToString();
         w.Label = new StringBuilder("item").Append(n).Append(" label").ToString();
         w.setButton(0, "ボタン", delegate {});
      } 

      for (n = 0; n < 2; n++) {
         w = window.newChild(WindowChild.CType.GIFT);
         w.Title = new StringBuilder("item").Append(n).ToString();
         w.Label = new StringBuilder("item").Append(n).Append(" label").ToString();
         w.setButton(0, "ボタン", delegate {});
      } 

      for (n = 0; n < 2; n++) {
         w = window.newChild(WindowChild.CType.TRADE);
         w.Title = new StringBuilder("item").Append(n).ToString();
         w.Label = new StringBuilder("item").Append(n).Append(" label").ToString();
         w.setButton(0, "ボタン", delegate {});
      } 

      int i;
      int j;
      for (i = 0; i < 2; i++) {
         w = window.newChild(WindowChild.CType.SERIES);
         w.Title = new StringBuilder("item").Append(i).ToString();
         w.Label = new StringBuilder("item").Append(i).Append(" label").ToString();
         for (j = 0; j < 5; j++) {
            w.setButton(j, "ぐは", delegate {});
         }
      }
   }
   public void Setup(string jsonParam) { }
   public void OnUIMessage(string param) { }

    /// <summary>
    /// Destroys the whole object, together with the window parented under it.
    /// </summary>
    public void destroyMe() { Destroy(gameObject); }

    #region static members

    /// <summary>
    /// Finds the object by the name ItemSelectRoot and returns its SelectItem, or null when no such
    /// object is found.
    /// </summary>
    public static SelectItem findMe()
    {
        var root = GameObject.Find("ItemSelectRoot");
        if (null == root)
            return null;
        return root.GetComponent<SelectItem>();
    }

    /// <summary>
    /// Creates a new instance from the ItemSelectRoot prefab under Resources and returns its
    /// SelectItem component.
    /// </summary>
    public static SelectItem Create()
    {
        var root = (GameObject)NMHBehaviour.instantiateResource("UI/item_and_equipment/ItemSelectRoot");
        return root.GetComponent<SelectItem>();
    }

    #endregion
}
