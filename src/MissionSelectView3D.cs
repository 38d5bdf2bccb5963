/*
 * Loads an area's 3D model once its resource bundles are ready, then creates one real camera that
 * renders only the 3D layer and moves between the poses of inactive preset cameras. A setCamera
 * call made before that camera exists is stored in camera_no and applied when mainRoutine finishes
 * creating it. Each camera change records a start pose and a target pose as SRT snapshots, and
 * Update blends between them every frame using lerpWeight. cameraDepth can be set before or after
 * the camera exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

// 3D背景
[Serializable]
public class MissionSelectView3D : NMHBehaviour
{
	public int		ライトマップ番号;
	public Camera[]	カメラ;
	public string	モデルプレハブ名;
	public Light	デバッグ用ライト;

	[NonSerialized]
	public static bool SetupFinished;

	[Serializable]
	public class SRT
	{
		public Vector3		pos;
		public Quaternion	rot;
		public Vector3 		scale;
		public float		fov;
		
		/// <summary>
		/// Copies the camera's local pose and fov into value fields, so later moves of that camera
		/// do not change the snapshot.
		/// </summary>
		public SRT(Camera c)
		{
			this.pos   = c.gameObject.transform.localPosition;
			this.rot   = c.gameObject.transform.localRotation;
			this.scale = c.gameObject.transform.localScale;
			this.fov   = c.fieldOfView;
		}
		
		public SRT(Vector3 p, Quaternion r, Vector3 s, float _fov)
		{
			this.pos   = p;
			this.rot   = r;
			this.scale = s;
			this.fov   = _fov;
		}
		
		public void set(Camera c)
		{
			c.gameObject.transform.localPosition = this.pos;
			c.gameObject.transform.localRotation = this.rot;
			c.gameObject.transform.localScale    = this.scale;
			c.fieldOfView                        = this.fov;
		}
		
		static public SRT lerp(SRT b, SRT t, float w)
		{
			Vector3   p = Vector3.Lerp(b.pos, t.pos, w);
			// Quaternion.Lerp normalizes its result, so blended rotations stay valid.
			Quaternion r = Quaternion.Lerp(b.rot, t.rot, w);
			Vector3   s = Vector3.Lerp(b.scale, t.scale, w);
			// Linear fov blend, e.g. 60 to 40 at w = 0.5 gives 50.
			float     f = b.fov * (1 - w) + t.fov * w;
			return new SRT(p, r, s, f);
		}
	}
	
	public int cameraDepth 
	{
		get 
		{
			return _cameraDepth;
		}
		set
		{
			_cameraDepth = value;
			
			// Before the real camera exists, only the stored value changes, and mainRoutine
			// applies it when it creates the camera.
			if (this.currentCamera != null) this.currentCamera.depth = value;
		}
	}
	int _cameraDepth;
	
	public void Awake()
	{
		var self_ = this;
		// Preset cameras serve only as pose references, so they stay inactive.
		foreach (var c in self_.CameraList) if (c != null) c.gameObject.active = false;
		self_.StartCoroutine(self_.mainRoutine());
	}
	
	Camera currentCamera;
	
	IEnumerator mainRoutine()
	{
		var self_ = this;
		
		// モデルなし？ このケースはないはずだけど・・
		if (self_.ModelPrefab == null)
		{
			string msg = "no ModelPrefab of MissionSelectView3D.boo";
			NetLogger.AppLog(msg, "MissionSelectView3D", 73);
			Debug.LogError(msg);
			yield break;
		}
		
		// The area comes from the current mission data, not from the index MissionSelectView used
		// to pick this prefab.
		int area_no = CurrentMissionData.Instance().areaNo;

		int areaDataId = area_no;
		ResourceLoader.LoadAreaSelectBundles(areaDataId);

		// The model may only be instantiated after the area bundles report ready.
		while (! ResourceLoader.IsAreaSelectBundlesReady(areaDataId))
		{
			yield return null;
		}

		// 3D データをロード
		GameObject o = instantiateResource(self_.ModelPrefab);
		if (o != null)
		{
			ExtensionModule.SetParent(o, self_.gameObject);
			o.transform.localPosition = new Vector3(0,0,0);
			o.transform.localScale    = new Vector3(1,1,1);
		}
		// モデルが読み込めない時は適当にごまかす・・
		else
		{
			o = instantiateResource(@"AREA01");
		}
		// Applied to this whole hierarchy, so the model parented above is included.
		NMHBehaviour.setLayerRecursively(self_.gameObject, @"3D");
		
		// 実カメラを作成
		GameObject cobj = new GameObject();
		Camera c = ExtensionModule.SetComponent<Camera>(cobj);
		AudioListener ad = cobj.GetComponent<AudioListener>();
		if (ad != null) UnityEngine.Object.Destroy(ad);
		c.clearFlags = CameraClearFlags.SolidColor;
		// The camera stays inactive until setCameraSub applies a first pose, so nothing renders
		// from an unset pose.
		c.gameObject.active = false;
		ExtensionModule.SetParent(c.gameObject, self_.gameObject);
		// Renders only the 3D layer that the model was moved onto above.
		c.cullingMask = 1 << LayerMask.NameToLayer(@"3D");
		c.depth = _cameraDepth;
		
		// カメラが落ち着くまで待つ
		yield return null;
		
		// 初めのカメラ回転があれば
		this.currentCamera = c;
		// Applies a camera requested via setCamera before the real camera existed.
		if (this.camera_no >= 0) this.setCameraSub(this.camera_no, false);
		
		// のこの処理の終了にさらに一フレ待たないとバグることがある
		yield return null;
		// Static, so it is shared by every instance; it is set two frames after the camera is
		// assigned.
		SetupFinished = true;
	}
	
	public void setCamera(int camera_no, bool interpolation)
	{
		MissionSelectView3D self_ = this;
		// まだ、カメラ未設定（情報取得中）
		if (self_.currentCamera == null)
		{
			this.camera_no = camera_no;
			this.interpolation = interpolation;
		} else self_.setCameraSub(camera_no, interpolation);
	}
	
	void setCameraSub(int camera_no, bool interpolation)
	{
		var self_ = this;
		// Invalid or null presets are ignored and any running blend continues; for example, camera
		// 8 needs at least nine entries.
		if (camera_no < 0 || camera_no >= CameraList.Length) return;
		if (self_.CameraList[camera_no] == null) return;

		// カメラの回転があるのなら、現在の位置から動くようにする		
		if (interpolation && self_.currentCamera.active)
		{
			// Blends only from an active camera, so the first pose after creation is always a
			// snap.
			this.prePos = new SRT(this.currentCamera);
		} else
		{
			this.prePos = null;		
		}
		
		this.targetPos = new SRT(self_.CameraList[camera_no]);
		
		// Here start and target are the same snapshot, so Update holds the target pose from the
		// first frame.
		if (this.prePos == null) this.prePos = this.targetPos;
			
		// The camera jumps to the start pose at once, and the blend restarts from weight 0.
		this.prePos.set(self_.currentCamera);
		this.lerpWeight = 0;
		
		if (! self_.currentCamera.active)
		{
			self_.currentCamera.active = true;
		}
	}
	
	public int LightmapIndex { get { return this.ライトマップ番号; } }
	public Camera[] CameraList { get { return this.カメラ; } }
	public string ModelPrefab { get { return this.モデルプレハブ名; } }
	public Light DebugLight { get { return this.デバッグ用ライト; } }
	public Camera _camera { get { return this.currentCamera; } }	// たまたま衝突
	
	SRT prePos;
	SRT targetPos;
	public float lerpWeight;
	
	int camera_no = -1;
	bool interpolation;
	
	public void Update()
	{
		var self_ = this;
		// Nothing is applied until the first setCameraSub call fills both snapshots.
		if (self_.currentCamera == null || self_.prePos == null || self_.targetPos == null) return;
		
		// 補間
		var dt = Time.deltaTime;
		// Full transition in 0.4 s: weight grows by 2.5 per second, capped at 1.
		self_.lerpWeight += dt * 2.5f;
		if (self_.lerpWeight > 1.0f)
		{
			// After the cap, Update keeps setting the exact target pose every frame.
			self_.lerpWeight = 1.0f;
		}
		
		// t,bと補間してカメラをセット
		SRT s = SRT.lerp(self_.prePos, self_.targetPos, self_.lerpWeight);
		s.set(self_.currentCamera);
	}

}
