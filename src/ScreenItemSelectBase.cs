/*
 * Shows tabbed, paged lists of items fetched through IDataRetriever, then starts a named coroutine
 * once the user picks an item or a footer button. Subclasses register tabs with addTab and set up
 * buttons with the setButton family, then call initAtOpen, which builds the tab widgets and starts
 * the _mainMethod coroutine. That coroutine loops: it clears the window, resets paging according
 * to _mode, runs the tab handler and retriever, and builds one WindowChild row per item with
 * button callbacks. It then polls while _mode is SELECTING. UI callbacks talk to the loop only by
 * changing _mode and the captured nextRoutine, _selectedData and dataFooter. Static dictionaries
 * keyed by the concrete screen type remember the last viewed tab across instances.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

using void_IDataRetriever = System.Action<IDataRetriever>;
using bool_object = System.Func<object, bool>;
using string_object = System.Func<object, string>;
using void_object = System.Action<object>;
using void_string_object = System.Action<string, object>;
using void_object_WindowChild = System.Action<object, WindowChild>;

[System.Serializable]
public class ScreenItemSelectBase : ScreenBinder
{
	[System.Serializable]
	public class ButtonInfo
	{
		/// <summary>
		/// Fallback label; getLabel returns it when labelHandler is null or returns null or empty.
		/// </summary>
		string label;
		public string_object labelHandler;
		public string nextRoutine;
		public string inputNextRoutine;
		public ButtonInfo()
		{
			this.label = "決定";
		}
		/// <summary>
		/// A button counts as configured only with a non-empty nextRoutine; _mainMethod attaches
		/// the USER_ICON, 2nd, 3rd, BODY and ICON buttons only when this is true.
		/// </summary>
		public bool IsValid { get { return ! string.IsNullOrEmpty(nextRoutine); } }
		public bool hasInputNextRoutine { get { return ! string.IsNullOrEmpty(inputNextRoutine); } }
		public void setLabel(string s) { label = s; }
		/// <summary>
		/// The handler gets the row's data item (null from ButtonLabel) and can give a label per
		/// item; an empty result falls back to the fixed label.
		/// </summary>
		public string getLabel(object d)
		{
			if(this.labelHandler != null){
				string customLabel = this.labelHandler(d);
				if (!string.IsNullOrEmpty(customLabel))
				{
					return customLabel;
				}
			}
			return this.label;
		}
		
	}
	/// <summary>
	/// Each ordinal indexes both _buttonInfo and Tab.buttonInfo, and NUM (6) is their length; Tab
	/// allocates exactly 6 slots to match.
	/// </summary>
	public enum ButtonType
	{
		NORMAL,
		USER_ICON,
		BUTTON_2ND,
		BODY,
		BUTTON_3RD,
		ICON,
		
		NUM
	}
	/// <summary>
	/// LOADING resets page, title and sort and rebuilds the pickers; LOADING_KEEP_MENU_SEL resets
	/// only the page; LOADING_KEEP_CURSOR keeps all three. SELECTING is the idle wait, SELECTED
	/// ends the loop and starts nextRoutine, and OUT ends it without starting anything.
	/// </summary>
	public enum Mode
	{
		LOADING,
		LOADING_KEEP_MENU_SEL,
		LOADING_KEEP_CURSOR,
		SELECTING,
		SELECTED,
		OUT
	}
	[System.Serializable]
	public class Tab
	{
		/// <summary>
		/// Equals the tab's position in _tabList when added, and is passed to the retriever as the
		/// tab id.
		/// </summary>
		public int index;
		public string title;
		public IDataRetriever retriever;
		public void_IDataRetriever handler;
		/// <summary>
		/// Per-tab overrides; a null slot falls back to the screen-wide entry in _buttonInfo
		/// through getButtonInfo.
		/// </summary>
		public ButtonInfo[] buttonInfo;
		public bool_object noButtonFilter;
		/// <summary>
		/// When set, the request starts at 0 with limit 999999 and no prev/next page buttons are
		/// made.
		/// </summary>
		public bool noPagination;
		public void_object_WindowChild otherCofiguration;
		public Tab()
		{
			this.buttonInfo = new ScreenItemSelectBase.ButtonInfo[6];
		}
		public void invokeHandler()
		{
			if (this.handler != null)
				this.handler(this.retriever);
		}
		
	}
	[System.Serializable]
	public class FooterButtonInfo
	{
		public string label1;
		public string routine1;
		public string label2;
		public string routine2;
		public FooterButtonInfo()
		{
		}
		
	}
	/// <summary>
	/// Used when the retriever's pageLimit() returns zero or less.
	/// </summary>
	public int DATA_LIMIT_PER_PAGE = 7;
	/// <summary>
	/// Applied to the list window only when no footer of any kind is enabled.
	/// </summary>
	public int NO_FOOTER_WINDOW_HEIGHT = 540;
	public string NO_PICKER_TITLE = string.Empty;
	private ScreenItemSelectBase.Mode _mode = Mode.LOADING;
	private ScreenItemSelectBase.ButtonType _selectButton = ButtonType.NORMAL;
	/// <summary>
	/// One default ButtonInfo per ButtonType, all with the default label and no nextRoutine, so
	/// only NORMAL is attached until routines are set.
	/// </summary>
	private ScreenItemSelectBase.ButtonInfo[] _buttonInfo = System.Linq.Enumerable.Range(0, (int)ButtonType.NUM).Select(i => new ScreenItemSelectBase.ButtonInfo()).ToArray();
	private ScreenItemSelectBase.Tab _currTab;
	
	IDataRetriever _currRetriver;
	int _currTitle;
	int _currSort;
	object[] _data;
	/// <summary>
	/// Registration order; a tab's position here matches its index field.
	/// </summary>
	private Boo.Lang.List<ScreenItemSelectBase.Tab> _tabList = new Boo.Lang.List<Tab>();
	int _currDataIndex;
	bool_object _noButtonFilter;
	bool_object _eliminationFilter;
	
	object _selectedData;
	private ScreenItemSelectBase.FooterButtonInfo _footerButtonInfo;
	
	[System.NonSerialized]
	protected static Dictionary<System.Type, int> lastViewedTabIndex = new Dictionary<System.Type, int>();
	[System.NonSerialized]
	protected static Dictionary<System.Type, bool> openLastViewedTabFlag = new Dictionary<System.Type, bool>();
	public static void ClearAllViewHistory()
	{
		lastViewedTabIndex.Clear();
		openLastViewedTabFlag.Clear();
	}
	/// <summary>
	/// Arms the restore only if a tab index was already recorded for T; otherwise does nothing.
	/// </summary>
	public static void OpenLastViewedTab<T>() where T : ScreenItemSelectBase
	{
		if(! lastViewedTabIndex.ContainsKey(typeof(T))) return;
		openLastViewedTabFlag[typeof(T)] = true;
	}

	public static void OpenLastViewedTab(System.Type t)
	{
		if(! lastViewedTabIndex.ContainsKey(t)) return;
		openLastViewedTabFlag[t] = true;
	}
	
	/// <summary>
	/// Records the index and arms the restore for the next open of screen type t.
	/// </summary>
	public static void SetLastViewedTabIndex(System.Type t, int index)
	{
		openLastViewedTabFlag[t] = true;
		lastViewedTabIndex[t] = index;
	}
	
	/// <summary>
	/// Returns true at most once per arming, because a true flag is reset to false before
	/// returning.
	/// </summary>
	static bool _checkOpenLastViewedTab(System.Type t)
	{
		if(! openLastViewedTabFlag.ContainsKey(t) || !openLastViewedTabFlag[t])
		{
			return false;
		}
		else
		{
			openLastViewedTabFlag[t] = false;
			return true;
		}
	}

	/// <summary>
	/// An empty label disables that footer side in _mainMethod; pressing a side ends selection and
	/// runs its routine without setting SelectedData.
	/// </summary>
	protected void setFooterButtons(string label1, string routine1, string label2, string routine2)
	{
		ScreenItemSelectBase self_ = this;
		ScreenItemSelectBase.FooterButtonInfo o = new ScreenItemSelectBase.FooterButtonInfo();
		string label1_1;
		o.label1 = label1_1 = label1;
		string routine1_1;
		o.routine1 = routine1_1 = routine1;
		string label2_1;
		o.label2 = label2_1 = label2;
		string routine2_1;
		o.routine2 = routine2_1 = routine2;
		self_._footerButtonInfo = o;
	}
	
	/// <summary>
	/// Reads and writes the screen-wide NORMAL label; getter passes null data to any labelHandler.
	/// </summary>
	protected string ButtonLabel { 
		get { return _buttonInfo[0].getLabel(null); }
		set { _buttonInfo[0].setLabel(value); }
	}
	
	protected void setButton(ScreenItemSelectBase.ButtonType type, string label, string nextRoutine)
	{
		_buttonInfo[(int)type].setLabel(label);
		_buttonInfo[(int)type].nextRoutine = nextRoutine;
	}
	
	/// <summary>
	/// Ignores tabs not registered with this screen. The first call for a type creates the tab's
	/// own ButtonInfo, which then fully replaces the screen-wide one for that type, routine
	/// included.
	/// </summary>
	protected void setButton(ScreenItemSelectBase.Tab tab, ScreenItemSelectBase.ButtonType type, string label, string nextRoutine)
	{
		if (!(tab != null && _tabList.Contains(tab)))
		{
			return;
		}
		if (tab.buttonInfo[(int)type] == null)
		{
			tab.buttonInfo[(int)type] = new ScreenItemSelectBase.ButtonInfo();
		}
		tab.buttonInfo[(int)type].setLabel(label);
		tab.buttonInfo[(int)type].nextRoutine = nextRoutine;
	}
	
	/// <summary>
	/// Attaches a per-item label callback after the plain overload has created or updated the tab's
	/// entry.
	/// </summary>
	protected void setButton(ScreenItemSelectBase.Tab tab, ScreenItemSelectBase.ButtonType type, string label, string nextRoutine, string_object labelHandler)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(tab, type, label, nextRoutine);
		tab.buttonInfo[(int)type].labelHandler = labelHandler;
	}
	
	/// <summary>
	/// Passes a null nextRoutine so IsValid stays false; the row then uses the text-input handler
	/// and inputNextRoutine instead of a plain button.
	/// </summary>
	protected void setButtonTextInput(ScreenItemSelectBase.Tab tab, ScreenItemSelectBase.ButtonType type, string label, string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		if (!(tab != null && _tabList.Contains(tab)))
		{
			return;
		}
		self_.setButton(tab, type, label, null);
		tab.buttonInfo[(int)type].inputNextRoutine = nextRoutine;
	}
	
	/// <summary>
	/// Needs _currTab to be set, which addTab ensures for the first tab.
	/// </summary>
	private ScreenItemSelectBase.ButtonInfo getButtonInfo(ScreenItemSelectBase.ButtonType type)
	{
		ScreenItemSelectBase.ButtonInfo tabInfo = _currTab.buttonInfo[(int)type];
		ScreenItemSelectBase.ButtonInfo result;
		if (tabInfo == null)
		{
			result = _buttonInfo[(int)type];
		}
		else
		{
			result = tabInfo;
		}
		return result;
	}
	
	/// <summary>
	/// A per-tab filter takes precedence over the screen-wide one; a true result means the row is
	/// shown without buttons.
	/// </summary>
	private bool_object getNoButtonFilter(ScreenItemSelectBase.Tab tab)
	{
		bool_object filter;
		if (!(tab != null && tab.noButtonFilter != null))
		{
			filter = _noButtonFilter;
		}
		else
		{
			filter = tab.noButtonFilter;
		}
		return filter;
	}
	
	protected void setNormalButton(string label, string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(ScreenItemSelectBase.ButtonType.NORMAL, label, nextRoutine);
	}
	
	protected void setNormalButton(string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(ScreenItemSelectBase.ButtonType.NORMAL, "決定", nextRoutine);
	}
	
	protected void set2ndButton(string label, string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(ScreenItemSelectBase.ButtonType.BUTTON_2ND, label, nextRoutine);
	}
	
	protected void set3rdButton(string label, string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(ScreenItemSelectBase.ButtonType.BUTTON_3RD, label, nextRoutine);
	}

	protected void setBodyButton(string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(ScreenItemSelectBase.ButtonType.BODY, string.Empty, nextRoutine);
	}

	protected void setIconButton(string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(ScreenItemSelectBase.ButtonType.ICON, string.Empty, nextRoutine);
	}

	protected void setUserIconButton(string nextRoutine)
	{
		ScreenItemSelectBase self_ = this;
		self_.setButton(ScreenItemSelectBase.ButtonType.USER_ICON, string.Empty, nextRoutine);
	}
	
	/// <summary>
	/// Does nothing when Flow has no tab window.
	/// </summary>
	protected void clearTabWindow()
	{
		ScreenItemSelectBase self_ = this;
		SelectItem tabWindow = self_.Flow.tabWindow();
		if (tabWindow == null)
		{
			return;
		}
		tabWindow.clearAllTabs();
		tabWindow.clearAllItems();
	}
	
	protected void disableTabWindowFooter()
	{
		ScreenItemSelectBase self_ = this;
		SelectItem si = self_.Flow.tabWindow();
		si.disableFooter();
	}
	
	protected ScreenItemSelectBase.Tab addTab(string title, IDataRetriever retriever)
	{
		ScreenItemSelectBase self_ = this;
		return self_.addTab(title, retriever, null);
	}
	
	/// <summary>
	/// Throws on a null retriever. The first added tab becomes current; for example the third call
	/// creates a tab with index 2.
	/// </summary>
	protected ScreenItemSelectBase.Tab addTab(string title, IDataRetriever retriever, void_IDataRetriever handler)
	{
		if(retriever == null) throw new Boo.Lang.Runtime.AssertionFailedException("retriever != null");
		ScreenItemSelectBase.Tab created = new ScreenItemSelectBase.Tab();
		Tab tab;
		int index2;
		created.index = index2 = _tabList.Count;
		string title1;
		created.title = title1 = title;
		IDataRetriever retriever1;
		created.retriever = retriever1 = retriever;
		void_IDataRetriever handler1;
		created.handler = handler1 = handler;
		tab = created;
		_tabList.Add(tab);
		if (_currTab == null)
			_currTab = tab;
		return tab;
	}

	/// <summary>
	/// Indexes outside 0..Count-1 are ignored and leave the current tab unchanged.
	/// </summary>
	protected void setCurrentTab(int index)
	{
		if (index < 0 || index >= _tabList.Count)
			return;
		ScreenItemSelectBase self_ = this;
		ScreenItemSelectBase.Tab[] a = _tabList.ToArray();
		self_._currTab = a[index];
	}
	
	/// <summary>
	/// Returns -1 when _currTab is not in _tabList.
	/// </summary>
	protected int getCurrentTabIndex()
	{
		int count = 0;
		foreach (Tab tab in _tabList)
		{
			if (RuntimeServices.EqualityOperator(tab, _currTab))
			{
				return count;
			}
			count++;
		}
		return -1;
	}
	
	/// <summary>
	/// In SELECTING the running loop picks up the new mode by itself. After SELECTED or OUT that
	/// loop has finished or is finishing, so the coroutine is restarted. While loading it returns
	/// false and nothing changes.
	/// </summary>
	protected override  bool reload()
	{
		ScreenItemSelectBase self_ = this;
		bool ret;
		if (_mode == Mode.SELECTING)
		{
			self_._setMode(Mode.LOADING_KEEP_MENU_SEL);
			ret = true;
		}
		else if (_mode == Mode.SELECTED || _mode == Mode.OUT)
		{
			self_._setMode(Mode.LOADING_KEEP_MENU_SEL);
			StopCoroutine ("_mainMethod");
			StartCoroutine ("_mainMethod");
			ret = true;
		}
		else
			ret = false;
		return ret;
	}
	
	/// <summary>
	/// Sets the screen-wide NORMAL button's routine before the normal open sequence.
	/// </summary>
	public void initAtOpen(string contMethodName)
	{
		_buttonInfo[0].nextRoutine = contMethodName;
		initAtOpen();
	}
	
	/// <summary>
	/// Tabs must be added before this; createTabs throws when the list is empty.
	/// </summary>
	public override void initAtOpen ()
	{
		ScreenItemSelectBase self_ = this;
		self_.createTabs();
		StartCoroutine ("_mainMethod");
	}
	
	private void createTabs()
	{
		ScreenItemSelectBase self_ = this;
		if (_tabList.Count <= 0)
			throw new System.Exception("no tab is added");
		SelectItem tabWindow1 = self_.Flow.tabWindow();
		tabWindow1.clearAllTabs();
		for (int index1 = 0; index1 < _tabList.Count; index1++)
		{
			Tab tab1 = _tabList[index1];
			// The tab window hands back the Tab object registered as this widget's parameter.
			tabWindow1.addTab(tab1.title, tab1, param => {
				ScreenItemSelectBase self_1 = this;
				self_1.changeTab(param as ScreenItemSelectBase.Tab);
			}
			);
		}
	}
	
	/// <summary>
	/// A null tab reloads the current tab. Switching to a different tab fires onChangedDifferentTab
	/// first, and setting LOADING makes the main loop reload and rebuild the pickers.
	/// </summary>
	private void changeTab(ScreenItemSelectBase.Tab newTab)
	{
		ScreenItemSelectBase self_ = this;
		if (newTab != null)
		{
			if (!RuntimeServices.EqualityOperator(_currTab, newTab))
			{
				onChangedDifferentTab();
				_currSort = 0;
				_currTitle = 0;
			}
			_currTab = newTab;
		}
		self_._setMode(Mode.LOADING);
	}
	
	/// <summary>
	/// The argument is a tab index passed to the retriever. If there are at most one title and at
	/// most one sort type, the pickers are replaced by NO_PICKER_TITLE. Otherwise each picker
	/// callback stores its chosen index and reloads while keeping the menu selection.
	/// </summary>
	private void initSubMenus(int tab)
	{
		ScreenItemSelectBase self_ = this;
		SelectItem tabWindow1 = self_.Flow.tabWindow();
		tabWindow1.clearAllItems();
		string[] titles;
		titles = _currTab.retriever.titles(tab);
		string[] sortTypes;
		sortTypes = _currTab.retriever.sortTypes(tab);
		if (titles.Length <= 1 && sortTypes.Length <= 1)
		{
			tabWindow1.enableNoPickerTitle(NO_PICKER_TITLE);
		}
		else
		{
			tabWindow1.disableNoPickerTitleOnly();
			for (int index1 = 0; index1 < titles.Length; index1++)
			{
				string title1 = titles[index1];
				tabWindow1.addTitleItem(title1, index1, param => {
					ScreenItemSelectBase self_2 = this;
					_currTitle = (int) param;
					self_2._setMode(Mode.LOADING_KEEP_MENU_SEL);
				}
				);
			}
			for (int index1 = 0; index1 < sortTypes.Length; index1++)
			{
				string sortType1 = sortTypes[index1];
				tabWindow1.addSortItem(sortType1, index1, param => {
					ScreenItemSelectBase self_3 = this;
					_currSort = (int) param;
					self_3._setMode(Mode.LOADING_KEEP_MENU_SEL);
				}
				);
			}
			// The tab window returns the index it actually selected, which may differ from the
			// requested one, so the stored index follows it.
			_currTitle = tabWindow1.setDefaultTitleItem(_currTitle);
			_currSort = tabWindow1.setDefaultSortItem(_currSort);
		}
	}
	protected override void onTabChanged ()
	{
	}
	protected override void onChangedDifferentTab ()
	{
	}
	protected override void onLoad ()
	{
	}
	protected override void endOfLoading ()
	{
	}
	protected override void onFirstInit ()
	{
	}
	protected override bool isFirstInitFinished ()
	{
		return true;
	}
	#region ルーチンメソッド
	
	/// <summary>
	/// Runs once per open (or restart from reload) and loops until a row button or footer button
	/// sets SELECTED.
	/// </summary>
	private IEnumerator _mainMethod() {
		onFirstInit();
		while(! isFirstInitFinished())
			yield return null;
		string nextRoutine = string.Empty;
		object dataFooter = null;
		SelectItem tabwin = Flow.tabWindow();
		Flow.closePopupBoardAll();
		System.Type typeofme = this.GetType();
		// Restores the remembered tab only when armed and still in range, and highlights its
		// widget to match.
		if(_checkOpenLastViewedTab(typeofme))
		{
			int lastidx = lastViewedTabIndex[typeofme];
			if(0 <= lastidx && lastidx < _tabList.Count) {
				_currTab = _tabList.ToArray()[lastidx];
				tabwin.highlightTab(lastidx);
			}
		}
		// Each failed handler call, failed request or null data costs one try. After three
		// failures an error popup routes to "s_main" and the coroutine ends; a successful load
		// resets the count.
		int retry = 3;
		
		while(_mode != Mode.SELECTED) {
			if(retry <= 0) {
				PopupBoard.Error("通信エラー", "通信に失敗しました。", "s_main");
				yield break;
			}
			tabwin.sortPicker.hideSelection();
			tabwin.titlePicker.hideSelection();
			CurrentUIData cui = CurrentUIData.Instance();
			if ( cui != null )
			{
				cui.clearAllAvatarAtlases();
			}
			onTabChanged();
			
			tabwin.Window.removeChildren();
			SystemProgram.GetCommonPanelUI().startNowLoading();
			
			//clear page info
			switch(_mode) {
			case Mode.LOADING:
				// retryされるケースでもクリアするのでこの位置
				_currDataIndex = 0;
				_currTitle = 0;
				_currSort = 0;
				initSubMenus(_currTab.index);
				break;
			case Mode.LOADING_KEEP_MENU_SEL:
				_currDataIndex = 0;
				break;
			case Mode.LOADING_KEEP_CURSOR:
				break;
			}
			
			IDataRetriever rtrv = _currTab.retriever;
			int page_data_limit = rtrv.pageLimit();
			if(page_data_limit <= 0) page_data_limit = DATA_LIMIT_PER_PAGE;
			
			int dataIndex;
			int dataLimit;

			if (_currTab.noPagination)
			{
				dataIndex = 0;
				// Large enough that a non-paginated tab loads everything in one request.
				dataLimit = 999999;
			}
			else
			{
				dataIndex = _currDataIndex;
				dataLimit = page_data_limit;
			}
			//ハンドラを実行
			try {
				_currTab.invokeHandler();
			} catch(System.Exception) {
				
				retry--;
				continue;
			}
			
			rtrv.setRetriever(this);
			// Refresh-type data ignores the page cursor and always loads the first page.
			if(rtrv.isRefreshTypeData())
			{
				dataIndex = 0;
				dataLimit = page_data_limit;
			}

			try{
				// Failures in preRequest are swallowed and do not use up a retry.
				rtrv.preRequest();
			} catch(System.Exception) {}

			try {
				// Asks for one more item than is shown, so an extra result means a further page
				// exists. With limit 7, 8 items are requested; if 8 arrive, 7 are shown and a
				// next-page button is added.
				rtrv.request(_currTab.index, _currTitle, _currSort, dataIndex, dataLimit + 1);
			} catch(System.Exception) {
				retry--;
				continue;
			}
			while(! rtrv.isDone())
				yield return null;
			onLoad();
			_data = rtrv.getData();
			if (_data == null)
			{
				retry--;
				continue;
			}
			int ngets = _data.Length;
			// A non-negative firstOffset lets the retriever reset where this page starts, which
			// the prev button and later loads use.
			int offset = rtrv.firstOffset();
            if(offset >= 0) {
                dataIndex = offset;
                _currDataIndex = offset;
            }
			// Trims the result to the displayable count, dropping the probe item.
			_data = (object[])RuntimeServices.GetRange2(_data, 0, dataLimit);
			if(_data == null) throw new Boo.Lang.Runtime.AssertionFailedException("_data != null");
			bool reqPrevPageButton = false;
			bool reqNextPageButton = false;
			bool reqRefreshPageButton = false;
			// Refresh-type data gets refresh buttons instead of prev/next paging.
			if (rtrv.isRefreshTypeData() && ngets > 0) 
			{
				reqRefreshPageButton = true;
			}
			else if (!this._currTab.noPagination) 
			{
				if ((ngets >= (dataLimit + 1)))
				{
					reqNextPageButton = true;
				}
				if (_currDataIndex > 0)
				{
					reqPrevPageButton = true;
				}
			}
			
			if(_footerButtonInfo != null)
			{
				ScreenItemSelectBase.FooterButtonInfo footerButtonInfo_1 = _footerButtonInfo;
				tabwin.enableFooter();
				if (string.IsNullOrEmpty(footerButtonInfo_1.label1)) tabwin.disablePrev();
				else tabwin.enablePrev(footerButtonInfo_1.label1, () => {
					ScreenItemSelectBase self_2 = this;
					self_2._setMode(Mode.SELECTED);
					nextRoutine = footerButtonInfo_1.routine1;
				}
				);
				if (string.IsNullOrEmpty(footerButtonInfo_1.label2)) tabwin.disableNext();
				else tabwin.enableNext(footerButtonInfo_1.label2, () => {
					ScreenItemSelectBase self_2 = this;
					self_2._setMode(Mode.SELECTED);
					nextRoutine = footerButtonInfo_1.routine2;
				}
				);
			}
			
			if(reqPrevPageButton) {
				WindowChild wc = tabwin.Window.newChild(WindowChild.CType.UP);
				// Steps back one page, clamped at 0; for example index 7 with limit 7 gives 0, and
				// index 3 gives 0 as well.
				wc.setButton(0, _ => {
					ScreenItemSelectBase self_2 = this;
					self_2._currDataIndex = self_2._currDataIndex - dataLimit;
					if(self_2._currDataIndex < 0) self_2._currDataIndex = 0;
					self_2._setMode(Mode.LOADING_KEEP_CURSOR);
				}
				);
			}
			if ((reqRefreshPageButton && ngets > 0))
			{
				WindowChild wc = tabwin.Window.newChild(WindowChild.CType.REFRESH);
				wc.setButton(0, _ => {
					ScreenItemSelectBase self_2 = this;
					self_2._setMode(Mode.LOADING_KEEP_CURSOR);
				}
				);
			}
			int index1 = 0;
			object[] pageData = _data;
			int count = pageData.Length;
			for (; index1 < count; index1++)
			{
				
				
				// Eliminated items get no row at all, but the empty-page check below still counts
				// them in _data.
				if(_eliminationFilter != null && _eliminationFilter(pageData[index1])) {
					continue;
				}
				
				WindowChild.CType childType = rtrv.itemType (pageData[index1]);
				WindowChild wchild = WindowChild.Create(childType);
				try {
					rtrv.setItem(wchild, pageData[index1]);
				} catch(System.Exception) {
				}
				tabwin.Window.addChild(wchild);

				// Rows the no-button filter accepts stay visible but get no buttons and no
				// otherCofiguration call.
				if(((getNoButtonFilter(_currTab) == null) || !(getNoButtonFilter(_currTab)(pageData[index1])))) {
					
					// Each button's payload is {item, ButtonInfo}, so one closure serves every
					// button and takes the routine from the pressed button's own info.
					void_object handler1 = p_1 => {
						ScreenItemSelectBase self_2 = this;
						self_2._setMode(Mode.SELECTED);
						object[] pair = p_1 as object[];
						_selectedData = pair[0];
						nextRoutine = (pair[1] as ScreenItemSelectBase.ButtonInfo).nextRoutine;
					};
					// Same as handler1 but also stores the entered text in dataFooter, which
					// becomes the argument of the next routine.
					void_string_object inputHandler1 = (s_1, p_1) => { 
						ScreenItemSelectBase self_2 = this;
						self_2._setMode(Mode.SELECTED);
						object[] pair = p_1 as object[];
						if(pair == null) return;
						_selectedData = pair[0];
						ScreenItemSelectBase.ButtonInfo info = pair[1] as ScreenItemSelectBase.ButtonInfo;
						nextRoutine = info.inputNextRoutine;
						dataFooter = s_1;
					};
					
					ScreenItemSelectBase.ButtonInfo b_info = getButtonInfo(ScreenItemSelectBase.ButtonType.NORMAL);
					string label = b_info.getLabel(pageData[index1]);
					// The NORMAL button always occupies slot 0, as a text-input button if an input
					// routine is set, otherwise as a plain button.
					if(b_info.hasInputNextRoutine)
						wchild.setButtonInputHandler(0, label, new object[]{pageData[index1], b_info}, inputHandler1);
					else
						wchild.setButton(0, label, new object[]{pageData[index1], b_info}, handler1);
					
					b_info = getButtonInfo(ScreenItemSelectBase.ButtonType.USER_ICON);
					label = b_info.getLabel(pageData[index1]);
					if (b_info.IsValid) 
					{
                        wchild.setUserIconButton(new object[]{pageData[index1], b_info}, handler1);
					}
					
					b_info = getButtonInfo(ScreenItemSelectBase.ButtonType.BUTTON_2ND);
					label = b_info.getLabel(pageData[index1]);
					if (b_info.IsValid) 
					{
						wchild.setButton(1, label, new object[]{pageData[index1], b_info}, handler1);
					}
					// For a button set up through setButtonTextInput, IsValid is false, so only
					// this input handler is attached to the slot.
					if(b_info.hasInputNextRoutine)
						wchild.setButtonInputHandler(1, label, new object[]{pageData[index1], b_info}, inputHandler1);
					
					b_info = getButtonInfo(ScreenItemSelectBase.ButtonType.BUTTON_3RD);
					label = b_info.getLabel(pageData[index1]);
					if (b_info.IsValid) 
					{
						wchild.setButton(2, label, new object[]{pageData[index1], b_info}, handler1);
					}
					if(b_info.hasInputNextRoutine)
						wchild.setButtonInputHandler(2, label, new object[]{pageData[index1], b_info}, inputHandler1);
					
					b_info = getButtonInfo(ScreenItemSelectBase.ButtonType.BODY);
					label = b_info.getLabel(pageData[index1]);
					if (b_info.IsValid) 
					{
						wchild.setBodyButton(new object[]{pageData[index1], b_info}, handler1);
					}
					
					b_info = getButtonInfo(ScreenItemSelectBase.ButtonType.ICON);
					label = b_info.getLabel(pageData[index1]);
					if (b_info.IsValid) 
					{
						wchild.setIconButton(new object[]{pageData[index1], b_info}, handler1);
					}
					
					void_object_WindowChild configMethod = _currTab.otherCofiguration;
					if (configMethod != null)
					{
						configMethod(pageData[index1], wchild);
					}
				}
			}
			// The no-data message appears only for an empty page and only if the retriever gives
			// non-empty text.
			if ((((object[]) _data).Length <= 0))
			{
				string nodatamsg = rtrv.noDataMessage();
				if (!string.IsNullOrEmpty(nodatamsg))
				{
					WindowChild child = tabwin.Window.newChild(WindowChild.CType.BLANK);
					child.BodyText = nodatamsg;
				}
			}
			
			if(reqNextPageButton) {
				WindowChild wc = tabwin.Window.newChild(WindowChild.CType.DOWN);
				// Advances by one page; for example index 7 with limit 7 becomes 14 and the next
				// load keeps the cursor mode.
				wc.setButton(0, _ => {
					ScreenItemSelectBase self_2 = this;
					self_2._currDataIndex = self_2._currDataIndex + dataLimit;
					self_2._setMode(Mode.LOADING_KEEP_CURSOR);
				}
				);
			}
			// Adds a second refresh button at the bottom, matching the one above the list.
			if (reqRefreshPageButton)
			{
				WindowChild wc = tabwin.Window.newChild(WindowChild.CType.REFRESH);
				wc.setButton(0, _ => {
					ScreenItemSelectBase self_2 = this;
					self_2._setMode(Mode.LOADING_KEEP_CURSOR);
				}
				);
			}
			// Grows the list to NO_FOOTER_WINDOW_HEIGHT only when neither this screen nor the tab
			// window has a footer enabled.
			if (((_footerButtonInfo == null) && !tabwin.isEnabledFooter() && !tabwin.isEnabledCompositionFooter()))
			{
				tabwin.Window.Height = NO_FOOTER_WINDOW_HEIGHT;
			}
			yield return null;
			yield return null;
			yield return null;
			SystemProgram.GetCommonPanelUI().endNowLoading();
			endOfLoading();
		
			// Remembers the tab for a later OpenLastViewedTab; this is written on every successful
			// load, not just on exit.
			lastViewedTabIndex[this.GetType()] = _tabList.IndexOf(_currTab);
			retry = 3;
			
			// Waits until a callback changes the mode. OUT ends the coroutine without starting a
			// routine; any loading mode runs the loop again; SELECTED exits the loop.
			_setMode(Mode.SELECTING);
			while(_mode == Mode.SELECTING)
				yield return null;
			if(_mode == Mode.OUT) 
				yield break;
		}
		// dataFooter is non-empty only after a text-input button, and is then passed as the
		// coroutine argument.
		if (string.IsNullOrEmpty(dataFooter as string)) StartCoroutine(nextRoutine);
		else StartCoroutine(nextRoutine, dataFooter);
	}
    #endregion

    #region ユーティリティ
	private void _setMode(Mode _nextMode) { _mode = _nextMode; }
	
	/// <summary>
	/// Setting OUT before stopping the loop means a later reload restarts it; the given routine
	/// then runs in its place.
	/// </summary>
	protected void gotoRoutine(string routineName)
	{
		ScreenItemSelectBase self_ = this;
		self_._setMode(Mode.OUT);
		StopCoroutine("_mainMethod");
		StartCoroutine(routineName);
	}
	#endregion

	#region プロパティ
	/// <summary>
	/// Screen-wide default, used for tabs that have no noButtonFilter of their own.
	/// </summary>
	public bool_object NoButtonFilter {
		get { return _noButtonFilter; }
		set { _noButtonFilter = value; }
	}
	
	/// <summary>
	/// Items for which this returns true are skipped entirely when rows are built.
	/// </summary>
	public bool_object EliminationFilter {
		get { return _eliminationFilter; }
		set { _eliminationFilter = value; }
	}

	/// <summary>
	/// The data item of the last row button pressed; footer buttons leave it unchanged.
	/// </summary>
	public object SelectedData { get { return _selectedData; } }
    #endregion
}
