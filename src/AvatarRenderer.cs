/*
 * Renders chosen layers through an off-screen camera into a texture and PNG bytes, 128x128 by
 * default. Create builds a GameObject with this component and a child camera, optionally lit by a
 * directional light, and Awake starts main. main waits until takeAShot sets a non-negative timer,
 * waits that many seconds plus one frame, then renders once into a RenderTexture. It reads the
 * result back into an RGB24 Texture2D, encodes the PNG and disables the camera. Finished turns
 * true once the PNG bytes exist, after which PngData and Texture can be read and destroyMe called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;

//
//アバター写真用の描画部屋...
//どうやって使うかというと
//AvatarRenderer.Create(...)して、takeAShot→Finished守り番マシーンにまかせます～


[System.Serializable]
public class AvatarRenderer : NMHBehaviour
{

	#region プロパティ
	/// <summary>
	/// Width and Height size both the render target and the read-back buffer, so they must be set
	/// before main reaches the render step.
	/// </summary>
	public int Width {
		get { return _width; }
		set { _width = value; }
	}
	public int Height {
		get { return _height; }
		set { _height = value; }
	}
	public Vector3 CameraPos {
		get { return _cameraPos; }
	}
	public Vector3 CameraRot {
		get { return _cameraRot; }
	}
	public byte[] PngData {
		get { return _pngdata; }
	}
	public Texture2D Texture {
		get { return _texture; }
	}
	public bool Finished {
		get { return _pngdata!=null; }
	}
	/// <summary>
	/// BackgroundColor and CameraFOV forward to the camera, which exists only after Create has run
	/// setupCamera.
	/// </summary>
	public Color BackgroundColor {
		get {return _useCamera.backgroundColor;}
		set {_useCamera.backgroundColor = value;}
	}
	public float CameraFOV {
		get {return _useCamera.fieldOfView;}
		set {_useCamera.fieldOfView = value;}
	}
	#endregion
	#region メンバ変数
	private int _width		= 128;
	private int _height		= 128;
	private Vector3 _cameraPos	= Vector3.zero;
	private Vector3 _cameraRot	= Vector3.zero;
	private byte[] _pngdata	= null;				//できなら描画結果はここに格納されます
	private Texture2D _texture = null;
	private float _cameraTimer = -1f;

	private Camera _useCamera;
	#endregion
	#region main関数
	public static AvatarRenderer Create(Vector3 campos, Vector3 camrot, string[] layer, bool withLight)
	{
		GameObject go = new GameObject("<AvatarRenderer>");
		AvatarRenderer ins = go.SetComponent<AvatarRenderer>();

		ins.setupCamera(campos, camrot, layer, withLight, new Color(0.6f, 0.6f, 0.6f, 1));

		return ins;
	}
	public static AvatarRenderer Create(Transform tfrm, string[] layer, bool withLight, Color lightColor)
	{
		GameObject go = new GameObject("<AvatarRenderer>");
		AvatarRenderer ins = go.SetComponent<AvatarRenderer>();
		
		ins.setupCamera(tfrm, layer, withLight, lightColor);

		return ins;
	}

	public void Awake()
	{
		StartCoroutine(main());
	}

	private
	IEnumerator main()
	{
		while(_cameraTimer < 0) yield return null;

		//=== 2.55 からメインスレッド処理では封鎖です orz ===
		if (_cameraTimer <= 0) {}
		else
		{
			// A timer of 0 skips this wait, while a value like 1.5 waits 1.5 seconds; either way
			// one more frame passes before rendering.
			float t = _cameraTimer;
			if (t <= 0) {}
			else yield return new WaitForSeconds(_cameraTimer);
		}

		//１フレ過ごして？
		yield return null;
		
		//ここで描く...
		RenderTexture	rt = new RenderTexture(_width, _height, 24);
		_useCamera.targetTexture = rt;		//カメラ動作
		
		//バッファ
		Texture2D tbuf = new Texture2D(_width, _height, TextureFormat.RGB24, false);

		
		_useCamera.Render();			//レンダリング
		
		// ReadPixels copies from the active RenderTexture, so rt is made active just before the
		// read and cleared right after.
		RenderTexture.active = rt;		//Textureメモリ操作
		
		tbuf.ReadPixels(new Rect(0,0,_width,_height),0,0);
		
		_useCamera.targetTexture = null;
		RenderTexture.active = null;
		Object.Destroy(rt);
		
		_pngdata = tbuf.EncodeToPNG();
		_texture = tbuf;
		_texture.filterMode = FilterMode.Trilinear;
		_texture.wrapMode = TextureWrapMode.Clamp;
		_texture.anisoLevel = 0;
		
		_texture.Apply(false);
		
		_useCamera.active = false;

	}

	/// <summary>
	/// A negative timer keeps main waiting, and zero or more starts the shot.
	/// </summary>
	public void takeAShot(float timer)
	{
		_cameraTimer = timer;
	}
	public void destroyMe()
	{
		try { Destroy(gameObject); }
		catch (System.Exception) { }
	}
	#endregion
	#region カメラセットアップ

	void setupCamera(Vector3 campos, Vector3 camrot, string[] layer, bool withLight, Color lightColor)
	{
		_useCamera = createCamera(layer, withLight, lightColor);
		_useCamera.transform.position = campos;
		_useCamera.transform.eulerAngles = camrot;
	}
	void setupCamera(Transform tfrm, string[] layer, bool withLight, Color lightColor)
	{
		_useCamera = createCamera(layer, withLight, lightColor);
		_useCamera.transform.position = tfrm.position;
		_useCamera.transform.rotation = tfrm.rotation;
	}

	Camera createCamera(string[] layer, bool withLight, Color lightColor)
	{
		GameObject ngo = new GameObject("<avatar camera>");
		gameObject.AddChild(ngo);

		Camera c = ngo.SetComponent<Camera>();
		c.clearFlags = CameraClearFlags.Color ;
		c.orthographic = false;
		c.fieldOfView = 30;
		c.nearClipPlane = 0.1f;
		c.farClipPlane = 1000f;
		c.depth = -10;
		c.hdr = false;
		c.rect = new Rect (0,0,1,1);
		
		//レイヤーセット
		int mask = 0;
		foreach (string name in layer)
		{
			// Each layer name sets one bit, so layers 8 and 9 give 256 | 512 = 768.
			mask = mask | (1 << LayerMask.NameToLayer(name));
		}
		c.cullingMask = mask;
		
		if (withLight)
		{
			Light l = ngo.SetComponent<Light>();
			l.type = LightType.Directional;
			l.color = lightColor;
			// The light shares the camera's mask, so it affects only the rendered layers.
			l.cullingMask = mask;			//おわああ！
		}
		return c;
	}
	#endregion
}
