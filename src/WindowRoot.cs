/*
 * Builds a scrolling UI window of stacked child rows, plus two helper components that run a
 * callback once and then destroy their own GameObject. WindowRoot is instantiated from a resource,
 * finds its frame, title and slider objects by name in Awake, and assigns render layers and camera
 * culling masks. Children are stacked downward from a running Y offset, and each add re-evaluates
 * whether the scroll bar shows. Update slides the panel in from the left and sizes the slider bar
 * from the contents camera's Y against the total content depth.
 */
using UnityEngine;

[System.Serializable]
public class  WindowChildEndOfAnimationHandler : NMHBehaviour
{
 	public System.Action handler;
 	public bool ok = true;
 	
	public void endOfAnimation()
	{
		// The ok flag makes the handler run at most once, even if this is called again before the
		// deferred Destroy removes the object.
		if(!ok)
			return;
		if(null != 	handler)		
		{
			handler();
		}
		ok = false;
 		GameObject.Destroy(this.gameObject);
	}
}

[System.Serializable]
public class  WindowChildButtonPauser : NMHBehaviour
{
	/// <summary>
	/// 次のマウスイベント発生までのウエイト
	/// </summary>
 	public float passed;
	public float wait;
 	public System.Action handler;
 	public int counter = 0;
 	/// <summary>
 	/// Resets all state, so a pooled or reused pauser starts its wait from zero.
 	/// </summary>
 	public void init( float sec,System.Action handler )
 	{
		this.wait = sec;
 		this.passed = 0;
 		this.handler = handler;
 		this.counter = 0;
 	}

 	public void Update()
 	{
 		// After the wait has elapsed, counter rises once per frame, so the handler fires on the
 		// second such frame. With wait 0, the first Update only counts to 1 and the second Update
 		// fires.
 		if( passed >= wait ) {
  			if(2==++this.counter){
				if( null != 	this.handler )		
				{
 						this.handler();
 				}
 				GameObject.Destroy(this.gameObject);
			}
 		}
 		// Time is added after the check, so the first Update compares against 0.
 		passed += Time.deltaTime;
 	}
 	
}

[System.Serializable]
public class WindowRoot : NMHBehaviour
{
	/// <summary>
	/// ウインドウ生成時にセットするレイヤと、
	/// positionデフォルトを直書き変えてください
	/// </summary>
 	public bool _test_code;	
	
	public string drawLayer;
	public string contentsLayer;
	public GameObject windowMain;
	public Camera cameraMain;
	public GameObject contentsRoot;
	public GameObject contentsPanel;
	public Camera contentsCamera;
	
	protected GameObject panel;
	
	protected GameObject frame;

	protected GameObject frameLine;
	
	protected NMHLabel title;
	protected GameObject titleBar;
	protected GameObject titleCourner;
	
	protected bool slideIn = false;
	
	protected Boo.Lang.List<WindowChild> children = new Boo.Lang.List<WindowChild>();
	
	protected GameObject slider;
	protected GameObject sliderBarObj;
	protected float currentContentY;
	
	/// <summary>
	/// Added to every Create offset, so Create() places the window at x = -100.
	/// </summary>
	[System.NonSerialized]
	protected static int BASE_X = -100;
	
	public float X
	{
		set { windowMain.transform.localPosition = new Vector3( value,windowMain.transform.localPosition.y,windowMain.transform.localPosition.z ); }
		get { return windowMain.transform.localPosition.x; }
	}
	
	public float Y
	{
		set { windowMain.transform.localPosition = new Vector3( windowMain.transform.localPosition.x,value,windowMain.transform.localPosition.z ); }
		get { return windowMain.transform.localPosition.y; }	
	}
	
	/// <summary>
	/// Height is the frame's Y scale, not a pixel measure. The setter also moves the frame line and
	/// contents camera.
	/// </summary>
	public float Height
	{
		set { this.updateHeight(value); }
		get { return frame.transform.localScale.y; }
	}
	
	public string Title
	{
		set { title.text = value; }
		get { return title.text; }
	}
 	
 	//statics
 	
	static public WindowRoot Create()
	{
		return WindowRoot.Create( 0 );
	}

	static public WindowRoot Create( float xofs )
	{
		GameObject go = instantiateResource("UI/window_items/WindowRoot");
		WindowRoot wr = go.GetComponent<WindowRoot>();
		wr.setXPos( xofs + BASE_X );
		return wr;
	}
 	
	///////////////////以下インスタンスメソッド

	public void Awake()
	{
		GameObject self = this.gameObject;
		// These inspector references are dereferenced below and in setLayer, so Awake fails early
		// with an assertion instead.
		if( ((null == windowMain)||(null == cameraMain)) )
			throw new Boo.Lang.Runtime.AssertionFailedException("(windowMain != null) and (cameraMain != null)");
		if( null == contentsCamera )
			throw new Boo.Lang.Runtime.AssertionFailedException("contentsCamera != null");
		if( ((null == contentsRoot)||(null == contentsPanel)) )
			throw new Boo.Lang.Runtime.AssertionFailedException("(contentsRoot != null) and (contentsPanel != null)");

		//子オブジェクトを探してセットする
		panel = ExtensionModule.FindInDescendants( self,"Panel");
		frame = ExtensionModule.FindInDescendants( windowMain,"Frame");
		frameLine = ExtensionModule.FindInDescendants( windowMain,"FrameLine");
		title = ExtensionModule.FindComponentInDescendants<NMHLabel>( windowMain,"Title");
		titleBar = ExtensionModule.FindInDescendants( windowMain,"TitleBar" );
		titleCourner = ExtensionModule.FindInDescendants( windowMain,"TitleBarRightCourner");
		slider = ExtensionModule.FindInDescendants( windowMain,"Slider");
		sliderBarObj = ExtensionModule.FindInDescendants( windowMain,"Foreground");
		currentContentY = 0;
		
		// Applies the inspector layer names; Create's setXPos runs only after Awake has finished.
		this.setLayer( drawLayer, contentsLayer );
		
		if( _test_code)
			this.testCode();
	}
	
	/// <summary>
	/// Each mask is a single bit, so each camera draws exactly one layer; layer 8 gives mask 256.
	/// With no contents layer, the contents camera shares the draw layer.
	/// </summary>
	public void setLayer( string _drawLayer,string _contentsLayer )
	{
		this.drawLayer		= _drawLayer;
		this.contentsLayer	= _contentsLayer;
		
		if(!string.IsNullOrEmpty(drawLayer))
		{
			setLayerRecursively(this.gameObject,drawLayer);
			cameraMain.cullingMask = (1 << LayerMask.NameToLayer(drawLayer) );
			if( string.IsNullOrEmpty(this.contentsLayer) )
				contentsCamera.cullingMask = (1 << LayerMask.NameToLayer(drawLayer) );
		}
		if(!string.IsNullOrEmpty(contentsLayer))
		{
			// Runs after the recursive draw-layer pass, so if contentsRoot lies under this object
			// its subtree ends on the contents layer.
			setLayerRecursively(contentsRoot,contentsLayer);
			contentsCamera.cullingMask = (1 << LayerMask.NameToLayer(contentsLayer) );
		}
	}
	
	protected void setXPos( float x )
	{
		this.gameObject.transform.localPosition =
		new Vector3( x,this.gameObject.transform.localPosition.y,this.gameObject.transform.localPosition.z );
 	}

	//初期化（代入）がくっついていないコンポだけを生成
	public WindowChild createChildNotAdd( WindowChild.CType type )
	{
		WindowChild c = WindowChild.Create(type);
		if( null == c )
			throw new Boo.Lang.Runtime.AssertionFailedException("c != null");
		return c;
	}
	
	//まだ足されていないコンポに初期化（代入）をくっつけて足す
	public WindowChild addChild( WindowChild c )
	{
		if( null == c )
			throw new Boo.Lang.Runtime.AssertionFailedException("c != null");

		//レイヤ処理
		if(!string.IsNullOrEmpty(contentsLayer))
			setLayerRecursively( c.gameObject, contentsLayer );

		ExtensionModule.AddChild(contentsPanel, c.gameObject);

 		c.name = "item" + children.Count;

 		c.transform.localPosition = new Vector3(0,currentContentY,c.transform.localPosition.z );
		c.transform.localScale = new Vector3(1,1,1);
		children.Add( c );
 		currentContentY -= c.Height;
		
		// Keeps the current frame height but rechecks whether content now overflows it.
		this.updateHeight();
		
		return c;
	}

	//createとaddが１つに
	//まだ足されていないコンポに初期化（代入）をくっつけて足す
	public WindowChild newChild( WindowChild.CType type )
	{
		WindowChild c = WindowChild.Create(type);
		if( null == c )
			throw new Boo.Lang.Runtime.AssertionFailedException("c != null");

		//レイヤ処理
		if(!string.IsNullOrEmpty(contentsLayer))
			setLayerRecursively( c.gameObject, contentsLayer );
		
		c.name = "item" + children.Count;
		ExtensionModule.AddChild(contentsPanel, c.gameObject);
		c.transform.localPosition = new Vector3(0,currentContentY,c.transform.localPosition.z );
		c.transform.localScale = new Vector3(1,1,1);
		children.Add( c );
		currentContentY -= c.Height;
		
		this.updateHeight();
		
		return c;
	}
	
	/// <summary>
	/// Resetting currentContentY makes the next child start again at y 0. Scroll bar visibility is
	/// re-evaluated only on the next add or Height set.
	/// </summary>
	public void removeChildren()
	{
		foreach( var v in this.children )
			GameObject.Destroy( v.gameObject );
		this.children.Clear();
		this.currentContentY = 0;
		this.resetContentCameraPosition();
	}
	
	public int getChildNum()
	{
		return this.children.Count;
	}

	public WindowChild getChild( int i )
	{
		// An out-of-range index returns null rather than throwing.
		if( (i < 0)||(i >= children.Count) ){
			return null;
		}
		return children.ToArray()[i];
	}

	public void destroyMe()
	{
		GameObject.Destroy( this.gameObject );
	}
	
	public void activateTitle( bool b )
	{
		title.gameObject.SetActiveRecursively(b);
		titleBar.SetActiveRecursively( b );
		titleCourner.SetActiveRecursively(b);
	}
	
	public void activateTitleCourner( bool b )
	{
		titleCourner.SetActiveRecursively(b);		
	}
	
	/// <summary>
	/// The frame line shows exactly when the slider is hidden. This also toggles the title corner
	/// that activateTitle controls.
	/// </summary>
	public void activateScrollBar( bool b )
	{
		titleCourner.SetActiveRecursively(b);		
		slider.gameObject.SetActiveRecursively(b);		
		frameLine.SetActiveRecursively(!b);
	}

	private void updateHeight()
	{
		this.updateHeight( this.frame.transform.localScale.y );
	}
	
	/// <summary>
	/// The frame line is 20 units taller and raised by 20. The camera is centred at -h/2, so it
	/// views 0 to -h. With h 300 and currentContentY -420, depth 420 exceeds 300 and the scroll bar
	/// shows.
	/// </summary>
	private void updateHeight( float h )
	{
		int p = 20;
		frame.transform.localScale = new Vector3( frame.transform.localScale.x,h			,frame.transform.localScale.z );
		frameLine.transform.localScale = new Vector3( frameLine.transform.localScale.x,h+p	,frameLine.transform.localScale.z );
		frameLine.transform.localPosition = new Vector3( frameLine.transform.localPosition.x,p		,frameLine.transform.localPosition.z );
		contentsCamera.gameObject.transform.localPosition =
			new Vector3( contentsCamera.gameObject.transform.localPosition.x, -h * 0.5f			,contentsCamera.gameObject.transform.localPosition.z );
		
		//contentY はマイナスで積んでいる
		this.activateScrollBar( ((-(this.currentContentY)) > h) );
	}
	
	//汎用（コールバックだけ、テキストだけ）
	
	public void addTextButton( string text,System.Action handler )
	{
		WindowChild c = newChild(WindowChild.CType.TEXT);
		// Button slot 0 gets the text, with the handler adapted to the callback type setButton
		// takes.
		c.setButton( 0/*ボタン番号*/,text,null,CompilerGenerated.ObjectActionFromAction.Adapt(handler));
	}
	
	
	/////Update回りを回す
	public void slideInStart()
	{
		slideIn = true;
		// Update moves the panel right at 2560 units per second, so it reaches x 0 from -640 in
		// 0.25 s.
		panel.transform.localPosition = new Vector3(-640,panel.transform.localPosition.y,panel.transform.localPosition.z);
	}

	public void show()
	{
		this.gameObject.SetActiveRecursively( true );
 	}
	
	public void hide()
	{
		this.gameObject.SetActiveRecursively( false );
 	}

	public void Start()
	{
		this.resetContentCameraPosition();
	}
	
	public void resetContentCameraPosition()
	{
		// During a tutorial the camera keeps whatever position updateHeight last set.
		if( ! TutorialBase.IsInTutorial() ) {
			// Start runs after Awake, so outside tutorials this fixed y = -150 replaces the -h/2
			// placement from updateHeight.
			this.contentsCamera.transform.localPosition = new Vector3( 0, -150, 0 );
		}
	}
	
	public void Update()
	{
		if( slideIn )
		{
			float   dt = Time.deltaTime;
			float   lx = panel.transform.localPosition.x;

			lx += ( 640 * 4) * dt;
			// Clamping to 0 and clearing slideIn stops the slide exactly at the rest position.
			if( lx > 0) {
				slideIn = false;
				lx = 0;
			}

			panel.transform.localPosition = new Vector3( lx,panel.transform.localPosition.y,panel.transform.localPosition.z );
		}

 		// The slider bar is looked up by name in Awake and may be absent, so the scroll display is
 		// skipped when it is missing.
 		if( null != this.sliderBarObj )
 		{
 			var h = this.Height;
 			var cy = this.currentContentY;			//負になっている
 			var y = this.contentsCamera.transform.localPosition.y;
 			// val is the scrolled fraction and val2 the visible fraction. With cy -600, h 300 and
 			// camera y -150: val 0.25, val2 0.5, lx 0, the top. At y -450: val 0.75, lx -0.5,
 			// which is the lower limit -1 + val2.
 			if( 0 != cy ) {					//ゼロ除算回避
 				float val = y / cy;			//0 < val < 1
 				float val2 = -h / cy;		//見えている割合
 				//val 開始値から val + val2 で 1 までしか取れないので
 				float lx = -val + val2 * 0.5f;
 				if( lx > 0.0f )
 					lx = 0.0f;
 				if( lx < -1 + val2 )
 					lx = -1 + val2;
   				sliderBarObj.transform.localPosition = new Vector3( sliderBarObj.transform.localPosition.x, lx, sliderBarObj.transform.localPosition.z );
  				//スケール倍率 val2
  				sliderBarObj.transform.localScale = new Vector3(sliderBarObj.transform.localScale.x,val2,sliderBarObj.transform.localScale.z );
 			}
 		}
	}
	
	/////////////// テスト関数
	
	public void testCode()
	{
		// Only runs when _test_code is set in Awake. Adds two rows of each of six types, and each
		// SERIES row gets five buttons.
		for( int i = 0;i < 2;++i )
		{
			WindowChild c = this.newChild(WindowChild.CType.ITEM);
			c.Title	= "item" + i;
			c.Label	= "item" + i + " label";
			c.setButton( 0,"ボタン",_=>{});
		}
		for( int i = 0;i < 2;++i )
		{
			WindowChild c = this.newChild(WindowChild.CType.FRIEND);
			c.Title	= "item" + i;
			c.Label	= "item" + i + " label";
			c.setButton( 0,"ボタン",_=>{});
		}
		for( int i = 0;i < 2;++i )
		{
			WindowChild c = this.newChild(WindowChild.CType.TEXT);
			c.Title	= "item" + i;
			c.Label	= "item" + i + " label";
			c.setButton( 0,"ボタン",_=>{});
		}
		for( int i = 0;i < 2;++i )
		{
			WindowChild c = this.newChild(WindowChild.CType.GIFT);
			c.Title	= "item" + i;
			c.Label	= "item" + i + " label";
			c.setButton( 0,"ボタン",_=>{});
		}
		for( int i = 0;i < 2;++i )
		{
			WindowChild c = this.newChild(WindowChild.CType.TRADE);
			c.Title	= "item" + i;
			c.Label	= "item" + i + " label";
			c.setButton( 0,"ボタン",_=>{});
		}
		for( int i = 0;i < 2;++i )
		{
			WindowChild c = this.newChild(WindowChild.CType.SERIES);
			c.Title	= "item" + i;
			c.Label	= "item" + i + " label";
			for( int j = 0;j < 5;++j )
				c.setButton( j,"ぐは",_=>{});
		}
	}
}
