/*
 * Downloads avatar images and hands each caller a UIAtlas that holds the fetched texture as one
 * sprite. Request goes through Instance, which finds or creates a single root GameObject carrying
 * this component; that component's Awake starts main. main moves queued requests into _processing
 * and starts a download coroutine for each one. That coroutine builds the atlas, invokes the
 * handler, then closes the request. Atlases stay in _atlases until DestroyAll destroys them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using CompilerGenerated;

[System.Serializable]
public class AvatarImageDownloader : NMHBehaviour
{
	[System.NonSerialized]
	public static string AVATAR_SPRITE_NAME = "avatar";	//アバター画像テクスチャの共通名

	[System.NonSerialized]
	static AvatarImageDownloader __instance = null;

	[System.NonSerialized]
	static private string OBJNAME = "__AvatarImageDownloader__";

	private
	Queue<Req> _reqQueue;

	private
	Boo.Lang.List<Req> _processing;

	private
	System.Collections.Generic.List<UIAtlas> _atlases;

	public AvatarImageDownloader()
	{
		_reqQueue	= new Queue<Req>();
		_processing	= new Boo.Lang.List<Req>();
		_atlases	= new System.Collections.Generic.List<UIAtlas>();
	}

	#region public functions
	static public void Request(string url, object @params, System.Action<UIAtlas, object> handler)
	{
		AvatarImageDownloader loader = Instance();

		//リクエストを追加
		loader.request(url, @params, handler);
	}

	static public void DestroyAll()
	{
		AvatarImageDownloader loader = Instance();

		loader.destoryAll();
	}

	public void Awake()
	{
		StartCoroutine(main());
	}
	public void OnDestroy()
	{
		__instance = null;
	}

	static public AvatarImageDownloader Instance()
	{
		if (__instance == null)
		{
			// The leading slash limits Find to root-level objects, which matches the parentless
			// object created on the next line.
			GameObject go = GameObject.Find("/" + OBJNAME);
			if (go == null) go = new GameObject(OBJNAME);
			__instance = go.SetComponent<AvatarImageDownloader>();
		}
		
		if (__instance == null) throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
		
		return __instance;
	}

	#region 再利用禁止（使いまわすとバグるよ～）
	/// <summary>
	/// w and h, capped at 1, are the fraction of the texture kept around its centre. For a 256x128
	/// texture with w 0.5 and h 1, aw is 128, ah 128, tx 64 and ty 0, so the sprite rect is (64, 0,
	/// 128, 128). On an exception the partly built object is destroyed and null is returned.
	/// </summary>
	private UIAtlas createImageAtlas(Texture2D tex, float w, float h)
	{
		if (!tex) return null;

		GameObject go = null;

		try
		{
			w = w > 1 ? 1:w;
			h = h > 1 ? 1:h;

			Shader ts = Shader.Find("Unlit/Transparent Colored");
			Material m = new Material(ts);
			m.mainTexture = tex;
		
			go = new GameObject("<avatar texture atlas>");
			UIAtlas atlas = go.SetComponent<UIAtlas>();
			atlas.material = m;
		
			float tw = tex.width;
			float th = tex.height;
			float aw = tw * w;
			float ah = th * h;
			float tx = (tw-aw)/2;
			float ty = (th-ah)/2;
		
			UIAtlas.Sprite ss = new UIAtlas.Sprite();
			ss.name = AVATAR_SPRITE_NAME; 
			ss.outer = new Rect(tx, ty, aw, ah);
			ss.inner = new Rect(tx, ty, aw, ah);
			
			atlas.sprites.Add(ss);


			_atlases.Add(atlas);
			return atlas;
		}
		catch (System.Exception)
		{
			try
			{
				if (go != null) GameObject.Destroy(go);
			}
			catch (System.Exception) { }
		}

		return null;
	}

	/////////////////////////////////
	//
	// 破棄処理　※画像が純粋にテクスチャじゃなくアトラスかした場合は、きちんと
	//             素材を破棄して下さいよ
	//
	private
	void destoryAll()
	{
		//アトラスの破棄
		foreach (UIAtlas atlas in _atlases)
		{
			try { if (atlas!=null) Destroy(atlas.gameObject); }
			catch (System.Exception) { }
		}
		// Pending requests are dropped without their handler being called, and each in-flight
		// request has its WWW disposed through close.
		_atlases.Clear();
		
		//キューのクリア
		_reqQueue.Clear();
		//動いているものに関しては停止する
		foreach (Req req in _processing)
		{
			req.close();		//うなれ！スレッド！
		}
		_processing.ClearAndTrim();		//ベクター化にして削除
	}
	#endregion
	#endregion
	#region private functions
	[System.Serializable]
	public class Req
	{
		[System.NonSerialized]
		protected static int sid = 0;

		public int id;
		public string url;
		public System.Action<UIAtlas, object>  handler;
		public object @params;
		public WWW www = null;

		public Req(string url, object @params, System.Action<UIAtlas, object> handler)
		{
			// Pre-incrementing the static counter gives ids starting at 1, and Equals compares
			// only this id, so two Req objects match only when their ids are equal.
			id = ++sid;

			this.url = url;
			this.handler  = handler;
			this.@params = @params;
		}

		public void invoke(UIAtlas atlas)
		{
			if (handler == null) return;
			
			try
			{
				// Handler exceptions are swallowed so they cannot stop the download coroutine.
				handler(atlas, @params);
			}
			catch (System.Exception)
			{
			}
		}
		
		////////////////////////////////////////////
		//
		// パラメタの開放が目的です　※変なサイトだったらエラーになるし
		//
		public void close()
		{
			try { if (www != null) www.Dispose(); }
			catch (System.Exception) { }
			
			www = null;
		}

		//////////////////////////////////////////
		//
		// コレクション使うのに...
		//
		public override bool Equals(object o)
		{
			Req req = o as Req;
			return req!=null ? req.id == id : false;
		}
	}

	private void request(string url, object _params, System.Action<UIAtlas, object> handler)
	{
		Req req = new Req(url, _params, handler);

		_reqQueue.Enqueue(req);
	}

	IEnumerator main()
	{
		// Each pass drains the whole queue before yielding again, so every request queued by a
		// frame starts downloading in that same frame.
		for (;;)
		{
			//キューに溜まっているものを検査
			while (_reqQueue.Count <= 0) { yield return null; }
			
			Req req = _reqQueue.Dequeue();
			_processing.Add(req);
			StartCoroutine(download(req));
		}
	}
	IEnumerator download(Req req)
	{
		if (req == null) yield break;		//あんまり意味なさそうな例外処理

		bool ok = false;
		WWW	www = null;

		try
		{
			// If constructing WWW throws, ok stays false, and the request is only closed and
			// removed without its handler being called.
			www = new WWW(req.url);
			ok  = true;
		}
		catch (System.Exception)
		{
			ok = false;
		}
		if (ok)
		{
			req.www	 = www;
			
			while (!www.isDone && www.error == null) yield return null;

			// On a download error the handler still runs, with a null atlas, after the error is
			// logged. On success the whole texture becomes the sprite, since w and h are both 1.
			if (www!=null && www.isDone)
			{
				if (www.error != null)
				{
					try
					{
						string outstr = "AvatarImageDownloader WWW: " + www.error;
						NetLogger.AppLog(outstr, "AvatarImageDownloader", 158);
						Debug.LogError(outstr);
						
						//そんなときはハンドラを起動しちゃいます
						req.invoke(null);
					}
					catch (System.Exception) { }
				}
				else
				{
					UIAtlas atlas;

					atlas = createImageAtlas(www.texture, 1, 1);
					
					req.invoke(atlas);
				}
			}
		}
		
		//リクエストはこのままご破算よ
		req.close();
		_processing.Remove(req);
	}

	#endregion

}
