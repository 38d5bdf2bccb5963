/*
 * Coordinates a mission select screen made of a scrolling 2D strip (MissionSelectView2D) and a 3D
 * area scene whose camera follows the selected entry. Awake registers the static instance and
 * hands the mission and boss prefabs to the 2D view. initArea must run before any mission or boss
 * is added, because those methods throw while areaNo is negative. setupArea destroys the previous
 * 3D area, instantiates the new one under root3D and sets its camera depth from the 2D camera. The
 * main coroutine polls the 2D selection every frame and moves the 3D camera when it changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CompilerGenerated;
using Boo.Lang.Runtime;

[Serializable]
public class MissionSelectView : NMHBehaviour
{
	public MissionSelectView3D[] ミッション3D;
	public WindowChild[] ボス表示プレハブ;
	public WindowChild ミッション表示プレハブ;
	public GameObject root3D;
	public MissionSelectView2D root2D;
	/// <summary>
	/// -1 means no area yet; the add and focus methods throw while it is negative.
	/// </summary>
	int areaNo = -1;

	public int CurrentSelectMission {
		get
		{
			return this.root2D.CurrentSelect;
		}
	}

	public string AreaName {
		set
		{
			this.root2D.AreaName = value;
		}
	}

	// Use this for initialization
	public void Awake()
	{
		MissionSelectView self_ = this;
		MissionSelectView._instance = this;
		if (self_.root2D != null)
		{
			self_.root2D.MissionPrefabs = self_.MissionPrefabs;
			self_.root2D.BossPrefabs = self_.BossPrefabs;
		}
	}

	public void Start()
	{
		MissionSelectView self_ = this;
		self_.StartCoroutine(self_.main());
	}

	/// <summary>
	/// Last selection pushed to the 3D camera; -1 makes the first real selection differ from it.
	/// </summary>
	int oldSelectMission = -1;
	/// <summary>
	/// Started from Start and runs every frame. oldSelectMission is only updated once current3D
	/// exists, so a change made before an area loads is applied later.
	/// </summary>
	IEnumerator main()
	{
		while (true)
		{
			int cs = this.CurrentSelectMission;
			if (oldSelectMission != cs && this.current3D != null)
			{
				oldSelectMission = cs;
				this.current3D.setCamera(getCameraIndex(cs), true);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Rebuilds the 3D scene only when the area changes; otherwise it just moves the camera to
	/// mission_no, which is used directly rather than through getCameraIndex.
	/// </summary>
	void setupArea(int area_no, int mission_no)
	{
		MissionSelectView self_ = this;
		if (RuntimeServices.EqualityOperator(self_.Area3D, null)) return;
		if (area_no != self_.areaNo)
		{
			// 前のを削除
			if (self_.current3D != null) UnityEngine.Object.Destroy(self_.current3D.gameObject);
			self_.current3D = null;
	
			// By this point the old area is already destroyed, so a bad index throws with
			// current3D null and areaNo unchanged.
			if (area_no < 0 || area_no >= self_.Area3D.Length)
			{
				throw new Exception("area_no error: " + area_no);
			}
			if (! (self_.Area3D[area_no] != null))
			{
				throw new AssertionFailedException("Area3D[area_no] != null");
			}
			GameObject o = ((GameObject)(GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)self_.Area3D[area_no].gameObject));
			if (! (o != null))
			{
				throw new AssertionFailedException("o != null");
			}
			MissionSelectView3D c = o.GetComponent<MissionSelectView3D>();
			if (! (c != null))
			{
				throw new AssertionFailedException("c != null");
			}
			// One below the 2D camera so the 3D scene renders first and the 2D strip draws over
			// it; the int cast truncates, so 5.5 becomes 4.
			c.cameraDepth = (int)(self_.root2D._camera.depth - 1);
			ExtensionModule.SetParent(o, self_.root3D);
			self_.current3D = c;
			self_.areaNo = area_no;
		}
		if (self_.current3D != null)
		{
			self_.current3D.setCamera(mission_no, true);
		}
	}

	/// <summary>
	/// Null until setupArea succeeds, and again between destroying one area and creating the next.
	/// </summary>
	MissionSelectView3D current3D;

	/// <summary>
	/// Passes false as setCamera's second argument, where the coroutine and setupArea pass true.
	/// </summary>
	void changeCamera(int placeNo)
	{
		MissionSelectView self_ = this;
		if (self_.current3D == null) return;
		self_.current3D.setCamera(self_.getCameraIndex(placeNo), false);
	}

	/// <summary>
	/// areaNo is set here as well so the add methods still work when Area3D is null and setupArea
	/// returned early.
	/// </summary>
	public void initArea(int area_no)
	{
		MissionSelectView self_ = this;
		self_.setupArea(area_no, 0);
		self_.areaNo = area_no;
	}

	/// <summary>
	/// Moves both the 3D camera and the 2D scroll to index at once; index is used as the camera
	/// index as is, and current3D must exist.
	/// </summary>
	public void setFocus(int index)
	{
		if (areaNo < 0) throw new Exception("addMission() before initArea()");	
		this.current3D.setCamera(index, false);
		this.root2D.setSelect(index);
	}

	public WindowChild addMission(object param, System.Action<object> handler)
	{
		if (areaNo < 0) throw new Exception("addMission() before initArea()");
 		return this.root2D.addMission(param, handler);
	}

	public WindowChild addMission(System.Action<object> handler)
	{
		if (areaNo < 0) throw new Exception("addMission() before initArea()");
		return this.root2D.addMission(null, handler);
	}

	public WindowChild addMission()
	{
		if (areaNo < 0) throw new Exception("addMission() before initArea()");
		return this.root2D.addMission(null, null);
	}

	/// <summary>
	/// The current areaNo picks which boss prefab is used; the 2D view returns null when that area
	/// has none.
	/// </summary>
	public WindowChild addBoss(object param, System.Action<object> handler)
	{
		if (areaNo < 0) throw new Exception("addMission() before initArea()");
 		return this.root2D.addBoss(areaNo, param, handler);
	}

	public WindowChild addBoss(System.Action<object> handler)
	{
		if (areaNo < 0) throw new Exception("addMission() before initArea()");
 		return this.root2D.addBoss(areaNo, null, handler);
	}

	public void setMarkerInfo(int index, string title, string percentage)
	{
		this.root2D.setMarkerInfo(index, title, percentage);
	}
	
	public bool isBoss(int index)
	{
		return this.root2D.isBoss(this.root2D.CurrentSelect);
	}
	
	/// <summary>
	/// Boss entries map to camera 8, others map to themselves, so entry 3 uses camera 3.
	/// </summary>
	public int getCameraIndex(int index)
	{
		MissionSelectView self_ = this;
		return self_.isBoss(index) ? 8 : index;
	}
	
	/// <summary>
	/// Set in Awake, so Instance() returns null before any Awake and the last instance to wake
	/// replaces earlier ones.
	/// </summary>
	[NonSerialized]
	static MissionSelectView _instance;
	public static MissionSelectView Instance()
	{
		return MissionSelectView._instance;
	}
	
	/// <summary>
	/// Adds a MissionSelect component to this same GameObject.
	/// </summary>
	public void onCreateByAppFlow()
	{
		ExtensionModule.SetComponent<MissionSelect>(this.gameObject);
	}

	public MissionSelectView3D[] Area3D { get { return this.ミッション3D; } }
	public WindowChild[] BossPrefabs { get { return this.ボス表示プレハブ; } }
	public WindowChild MissionPrefabs { get { return this.ミッション表示プレハブ; } }
}
