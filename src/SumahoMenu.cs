/*
 * Drives a two-page menu screen. The menu buttons of both pages share one id range, page 1 first,
 * and setMenu, setNew and disableMenu configure them by that id. The shown page is kept in a
 * static field so that a new instance restores it in Start. Update eases the camera toward the
 * shown page's camera position every frame.
 */
using UnityEngine;

[System.Serializable]
public class SumahoMenu : NMHBehaviour {
	public SumahoMenu() {
	}

	public bool デバッグ再生スイッチ;		// デバッグ用再生スイッチ
	public Camera カメラ;

	// 画面初期化時に読み込まれて前回の表示ページが作成される
	public GameObject ページ1;
	[System.NonSerialized]
	private static int LastPage;

	// ページ遷移のためのカメラの位置
	public Transform ページ1カメラ位置;

	// ページで遷移するためのメニューチェンジャー
	public WindowChild[] ページ1メニュー;

	public WindowChild ページ1次メニュー;

	public GameObject ページ2;

	public Transform ページ2カメラ位置;

	public WindowChild[] ページ2メニュー;

	public WindowChild ページ2前メニュー;

	public bool _debug {
		get { return デバッグ再生スイッチ; }
		set { デバッグ再生スイッチ = value; }
	}

	public Camera CameraIns {
		get { return カメラ; }
	}

	public GameObject Page1 {
		get { return ページ1; }
	}

	public Transform Page1Camera {
		get { return ページ1カメラ位置; }
	}

	public WindowChild[] Page1Menu {
		get { return ページ1メニュー; }
	}

	public WindowChild Page1NextMenu {
		get { return ページ1次メニュー; }
	}

	public GameObject Page2 {
		get { return ページ2; }
	}

	public Transform Page2Camera {
		get { return ページ2カメラ位置; }
	}

	public WindowChild[] Page2Menu {
		get { return ページ2メニュー; }
	}

	public WindowChild Page2PrevMenu {
		get { return ページ2前メニュー; }
	}

	/// <summary>
	/// Builds a new array on every read with Page1Menu entries first; with 4 page-1 menus, id 5
	/// maps to Page2Menu[1].
	/// </summary>
	public WindowChild[] AllMenus {
		get {
			WindowChild[] all = new WindowChild[Page1Menu.Length + Page2Menu.Length];
			Page1Menu.CopyTo(all, 0);
			Page2Menu.CopyTo(all, Page1Menu.Length);
			return all;
		}
	}

	public int MenuNum {
		get {
			return Page1Menu.Length + Page2Menu.Length;
		}
	}
	
	// ページ表示と位置調整のために必要
	public GameObject[] Pages {
		get {
            return new GameObject[] { this.Page1, this.Page2 };
		}
	}
	
	public Transform[] CameraPos {
		get {
            return new Transform[] { this.Page1Camera, this.Page2Camera };
		}
	}
	
	// ページカウンタ
	int currentPage;

	/// <summary>
	/// Returns null for ids outside 0..MenuNum-1 instead of throwing.
	/// </summary>
	WindowChild getMenu( int id ) {
		if( id < 0 || id >= MenuNum ) return null;
		return AllMenus[ id ];
	}

	public void disableAllNew ()
	{
		foreach(WindowChild w in AllMenus) w.DisableNewMark();
	}

	public void setNew (int id)
	{
		WindowChild wch = getMenu( id );
		if( wch == null ) return;
		
		wch.EnableNewMark();
	}

	// ボタンごとに呼ばれる初期化
	public void setMenu( int id, string text, System.Action<object> handler ) {
		setMenu( id, text, null, handler );
	}

	public void setMenu( int id, string text, object param, System.Action<object> handler ) {
		if( id < 0 || id >= MenuNum )
			return;
		
		WindowChild wch = AllMenus[ id ];
		if( wch == null )
			return;

		wch.setButton( 0, text, param, handler );
	}

	public void disableMenu (int id)
	{
		if( id < 0 || id >= MenuNum )
			return;
		
		WindowChild wch = AllMenus[ id ];
		if( wch == null )
			return;
		
		wch.gameObject.SetActiveRecursively(false);
	}

	public void Awake() {
		_debug = false;
		// Clears every new mark at load, so only later setNew calls show one.
		disableAllNew();
	}

    public void Start() {

		// 前回表示したページを表示する
		if(LastPage != currentPage) {
			currentPage = LastPage;
			CameraIns.transform.position = CameraPos[ currentPage ].position;
		}

		// 次ページリンクを初期化する
        this.Page1NextMenu.setButton(0, delegate(object p) {
            this.changePage(1);
        });

		// 前ページリンクを初期化する
        this.Page2PrevMenu.setButton(0, delegate(object p) {
            this.changePage(0);
        });

	}

    public void Update() {
        float deltatime = Time.deltaTime;

		// ずんずんカメラを寄せていく
        Vector3 trg = this.CameraPos[ this.currentPage ].position;
        Transform tr = CameraIns.transform;
        // Moves 20% of the remaining distance per frame regardless of deltatime; e.g. 100 units
        // away becomes 80, then 64.
        tr.position = Vector3.Lerp(tr.position, trg, 0.2f);

		if(_debug) {
			testInit();
			// Reset right away so the test labels are applied once, not every frame.
			_debug = false;
		}
    }

    private void changePage(int page) {
        // Ignores pages other than 0 and 1, and records the page in the static as well so it is
        // restored next time.
        if(page < 0 || page >= Pages.Length) return;
        currentPage = page;
        SumahoMenu.LastPage = page;
    }

	// テストコード
    private void testInit() {
		WindowChild[] menus = AllMenus;
		for(int index = 0; index < menus.Length; index++) {
			WindowChild wch = menus[index];
	    	wch.setButton(0, "button" + index, "i=" + index, delegate(object o) { });
		}
    }
    
    public static void ForgetLastPage() {
    	LastPage = 0;
    }

}
