/*
 * Renders avatar snapshots one request at a time. The startRendering overloads build a Req with a
 * camera Env and add it to a FIFO queue. The main coroutine, started in Awake, takes each request
 * in turn. It either builds a temporary CharModel or borrows the caller's model, and moves it onto
 * the render layer. It places a camera from the Env settings, waits for AvatarRenderer to finish,
 * and passes the PNG bytes and texture to the handler. It then destroys or restores the model and
 * removes the camera objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SysaTra;

public delegate void AvatarRenderedHandler(AvatarRenderingProcessor.Result result);

[System.Serializable]
public class AvatarRenderingProcessor : NMHBehaviour
{
	public Env ディフォルト設定;
	public Env マイルーム男アサシン;
	public Env マイルーム男ヒットマン;
	public Env マイルーム男グラップラー;
	public Env マイルーム女アサシン;
	public Env マイルーム女ヒットマン;
	public Env マイルーム女グラップラー;

	private static AvatarRenderingProcessor _instance;
	private string useLayer = "AvatarImage";
	private Queue<Req> reqQueue = new Queue<Req>();

	private static string PREFAB_NAME = "__AvatarRenderingProcessor__";

	/// <summary>
	/// Returns the shared instance, created lazily. It first looks for a scene object named
	/// PREFAB_NAME, then tries to instantiate the resource of that name, and finally creates an
	/// empty GameObject. The component is attached through ExtensionModule.SetComponent, and the
	/// method asserts that the result is not null.
	/// </summary>
	public static AvatarRenderingProcessor Instance() {
		if (_instance == null) {
			GameObject go = GameObject.Find(PREFAB_NAME);
			if (go == null) {
				go = NMHBehaviour.instantiateResource(PREFAB_NAME);
				if (go == null) {
					go = new GameObject(PREFAB_NAME);
				}
			}
			_instance = ExtensionModule.SetComponent<AvatarRenderingProcessor>(go);
			if (_instance == null) {
				throw new Boo.Lang.Runtime.AssertionFailedException("_instance != null");
			}
		}
		return _instance;
	}

	/// <summary>
	/// Each overload only enqueues the request and returns it. Rendering happens later, inside the
	/// main coroutine, so the handler is always called asynchronously, in queue order.
	/// </summary>
	public Req startRendering(APIRespAvatart avatar, APIRespEquipment[] equips, string motion, AvatarRenderedHandler handler) {
		Req req = new Req(avatar, equips, motion, handler, DefaultEnv);
		reqQueue.Enqueue(req);
		return req;
	}

	public Req startRendering(APIRespAvatart avatar, APIRespEquipment[] equips, string motion, Style style, bool isman, AvatarRenderedHandler handler) {
		Env env = getEnv(style, isman);
		Req req = new Req(avatar, equips, motion, handler, env);
		reqQueue.Enqueue(req);
		return req;
	}

	/// <summary>
	/// Renders a model the caller already owns. That model is not destroyed afterwards; its layer
	/// is reset to CharModel.DEFAULT_LAYER instead.
	/// </summary>
	public Req startRendering(CharModel charmodel, Style style, bool isman, AvatarRenderedHandler handler) {
		Env env = getEnv(style, isman);
		Req req = new Req(charmodel, handler, env);
		reqQueue.Enqueue(req);
		return req;
	}

	public Req startRendering(APIRespAvatart avatar, APIRespEquipment[] equips, AvatarRenderedHandler handler) {
		Req req = new Req(avatar, equips, null, handler, DefaultEnv);
		reqQueue.Enqueue(req);
		return req;
	}

	public Req startRendering(APIRespAvatart avatar, APIRespEquipment[] equips, Style style, bool isman, AvatarRenderedHandler handler) {
		Env env = getEnv(style, isman);
		Req req = new Req(avatar, equips, null, handler, env);
		reqQueue.Enqueue(req);
		return req;
	}

	public void destroyMe() {
		try {
			UnityEngine.Object.Destroy(this.gameObject);
		}
		catch (Exception) {
		}
	}

	private GameObject root {
		get {
			return this.gameObject;
		}
	}

	/// <summary>
	/// Picks the camera settings by gender and style. Any style other than the three listed falls
	/// back to DefaultEnv.
	/// </summary>
	private Env getEnv(Style style, bool isman) {
		if (isman) {
			switch (style) {
				case Style.ASSASSIN:
					return MyRoomAssassin;
				case Style.HITMAN:
					return MyRoomHitman;
				case Style.GRAPPLER:
					return MyRoomGrappler;
				default:
					return DefaultEnv;
			}
		}
		else {
			switch (style) {
				case Style.ASSASSIN:
					return MyRoomAssassinLady;
				case Style.HITMAN:
					return MyRoomHitmanLady;
				case Style.GRAPPLER:
					return MyRoomGrapplerLady;
				default:
					return DefaultEnv;
			}
		}
	}

	public void Awake() {
		StartCoroutine(main());
	}

	/// <summary>
	/// Runs for the life of the component and handles one request at a time. A request with neither
	/// an avatar nor a model is dropped without calling its handler.
	/// </summary>
	private IEnumerator main() {
		while (true) {

			while (reqQueue.Count <= 0) {
				yield return null;
			}

			Req req = reqQueue.Dequeue();

			if (req.avatar == null && req.charmodel == null) {
				continue;
			}

			Env env = req.env;
			bool created;
			CharModel cmodel;

			if (req.charmodel == null) {
				created = true;
				cmodel = createChar(req.avatar, req.equips, req.motion);
				// Models created here load over several frames, so the camera is not placed until
				// isReady reports true.
				while (!cmodel.isReady()) {
					yield return null;
				}
			}
			else {
				created = false;
				cmodel = req.charmodel;
				NMHBehaviour.setLayerRecursively(cmodel.rootObject(), useLayer);
			}

			if (cmodel == null) {
				continue;
			}

			// Waits one more frame before the bone is read, so the model's transforms have been
			// updated.
			yield return null;

			bool err = false;
			GameObject cameraObject = null;
			AvatarRenderer avatarRenderer = null;

			try {
				// Places the camera. It takes the look-at point intr, adds the bone's forward
				// direction scaled by dist, and adds camyofs plus intr.y to the height. It then
				// turns this offset about the Y axis by yrot degrees around intr. Example with the
				// defaults: bone facing world +Z, intr (0,1.6,0), dist 0.6. This gives
				// v=(0,1.65,0.6). With yrot 0 the camera sits at (0,1.65,0.6); with yrot 90 it
				// sits at (0.6,1.65,0).
				Transform bone = cmodel.bone(env.bone);
				Vector3 intr = bone.TransformPoint(env.introfs);
				Vector3 v = bone.TransformDirection(new Vector3(0, 0, 1));
				v *= (float)env.dist;
				v.y = (float)(v.y + (env.camyofs + intr.y));
				float yrot = env.yrot * Mathf.PI / 180f;
				float cos = Mathf.Cos(yrot);
				float sin = Mathf.Sin(yrot);
				float wz = cos * v.z - sin * v.x + intr.z;
				float wx = sin * v.z + cos * v.x + intr.x;
				Vector3 campos = new Vector3(wx, v.y, wz);

				cameraObject = new GameObject();
				cameraObject.transform.position = campos;
				cameraObject.transform.LookAt(intr);

				avatarRenderer = AvatarRenderer.Create(cameraObject.transform, new string[] { useLayer }, req.withLight, env.lightColor);
				avatarRenderer.CameraFOV = env.fov;
				avatarRenderer.BackgroundColor = env.bgcolor;
				avatarRenderer.takeAShot(0);
			}
			catch (Exception) {
				err = true;
			}

			if (!err) {
				while (!avatarRenderer.Finished) {
					yield return null;
				}

				Result result = new Result();
				result.pngData = avatarRenderer.PngData;
				result.texture = avatarRenderer.Texture;

				// An exception thrown by the handler is swallowed, so the coroutine keeps serving
				// the queue.
				try {
					if (req.handler != null) {
						req.handler(result);
					}
				}
				catch (Exception) {
				}
			}

			// Cleanup depends on who owns the model. A model created here is destroyed; a borrowed
			// one only gets its layer restored.
			if (created) {
				cmodel.DestroyMe();
			}
			else {
				NMHBehaviour.setLayerRecursively(cmodel.rootObject(), CharModel.DEFAULT_LAYER);
			}

			if (avatarRenderer != null) {
				avatarRenderer.destroyMe();
			}

			try {
				UnityEngine.Object.Destroy(cameraObject);
			}
			catch (Exception) {
			}
		}
	}

	/// <summary>
	/// Builds a temporary avatar model for a request. A null avatar fails the assertion, and null
	/// equips become an empty array. The weapon setup uses the avatar's job cast to Style. The
	/// model is parented under this object and moved to useLayer, so only the render camera's layer
	/// sees it.
	/// </summary>
	private CharModel createChar(APIRespAvatart avatar, APIRespEquipment[] equips, string motion) {
		if (avatar == null) {
			throw new Boo.Lang.Runtime.AssertionFailedException("avatar != null");
		}
		if (equips == null) {
			equips = new APIRespEquipment[0];
		}

		CharModel model = CharModel.CreateAvatar(avatar, equips);
		ExtensionModule.AddChild(root, model.rootObject());
		model.setupWeaponEquipments(equips, (Style)avatar.job);

		if (!string.IsNullOrEmpty(motion)) {
			model.PlayAnimation(motion, false);
		}

		NMHBehaviour.setLayerRecursively(model.rootObject(), useLayer);
		ExtensionModule.SetParent(model.rootObject(), this.gameObject);
		return model;
	}

	public Env DefaultEnv {
		get {
			return ディフォルト設定;
		}
	}

	public Env MyRoomAssassin {
		get {
			return マイルーム男アサシン;
		}
	}

	public Env MyRoomHitman {
		get {
			return マイルーム男ヒットマン;
		}
	}

	public Env MyRoomGrappler {
		get {
			return マイルーム男グラップラー;
		}
	}

	public Env MyRoomAssassinLady {
		get {
			return マイルーム女アサシン;
		}
	}

	public Env MyRoomHitmanLady {
		get {
			return マイルーム女ヒットマン;
		}
	}

	public Env MyRoomGrapplerLady {
		get {
			return マイルーム女グラップラー;
		}
	}

	/// <summary>
	/// The layer is read when a request is processed, so changing it affects later renders.
	/// </summary>
	public string UseLayer {
		get {
			return useLayer;
		}
		set {
			useLayer = value;
		}
	}

	/// <summary>
	/// Camera and lighting settings for one render. Bone names the model bone the camera is based
	/// on. The look-at point is introfs in that bone's local space. yrot is in degrees, and fov is
	/// passed to the renderer.
	/// </summary>
	[System.Serializable]
	public class Env
	{
		public string 基準骨名 = "Head";
		public Vector3 注視点基準骨ローカル = new Vector3(0f, 0.05f, 0f);
		public double カメラ注視点からの距離 = 0.6;
		public double カメラ位置Yオフセット = 0.05;
		public int カメラ注視点中心Yオービット角;
		public int カメラFOV = 27;
		public Color 背景色;
		public Color ライトカラー = new Color(0.6f, 0.6f, 0.6f, 1f);

		public string bone {
			get {
				return 基準骨名;
			}
		}

		public Vector3 introfs {
			get {
				return 注視点基準骨ローカル;
			}
		}

		public double dist {
			get {
				return カメラ注視点からの距離;
			}
		}

		public double camyofs {
			get {
				return カメラ位置Yオフセット;
			}
		}

		public int yrot {
			get {
				return カメラ注視点中心Yオービット角;
			}
		}

		public int fov {
			get {
				return カメラFOV;
			}
		}

		public Color bgcolor {
			get {
				return 背景色;
			}
		}

		public Color lightColor {
			get {
				return ライトカラー;
			}
		}
	}

	[System.Serializable]
	public class Result
	{
		public byte[] pngData;
		public Texture2D texture;
	}

	/// <summary>
	/// One queued render. It carries either an avatar with equipment and an optional motion, or an
	/// existing CharModel. withLight is set to true by both constructors.
	/// </summary>
	[System.Serializable]
	public class Req
	{
		public APIRespAvatart avatar;
		public CharModel charmodel;
		public APIRespEquipment[] equips;
		public string motion;
		public AvatarRenderedHandler handler;
		public Env env;
		public bool withLight;

		public Req(APIRespAvatart avatar, APIRespEquipment[] equips, string motion, AvatarRenderedHandler handler, Env env) {
			this.avatar = avatar;
			this.equips = equips;
			this.motion = motion;
			this.handler = handler;
			this.env = env;
			withLight = true;
		}

		public Req(CharModel charmodel, AvatarRenderedHandler handler, Env env) {
			this.charmodel = charmodel;
			this.handler = handler;
			this.env = env;
			withLight = true;
		}
	}
}
