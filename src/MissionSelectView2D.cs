/*
 * Builds and drives a horizontally scrolling strip of mission and boss entries. addMission and
 * addBoss instantiate a prefab under the panel at curPos, advance curPos by the x step and append
 * to objects and markerInfo together, so an entry's index is its slot in the strip. Each Update
 * derives the selected index from the panel's x position, eases the panel toward that slot unless
 * the drag area is pressed, and refreshes the arrows, the boss or mission header and the marker
 * text. The marker is hidden while the panel moves fast. setSelect jumps the panel to a slot
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CompilerGenerated;
using Boo.Lang.Runtime;

// ミッション見取り図（2D部分）
[Serializable]
public class MissionSelectView2D : NMHBehaviour
{
	/// <summary>
	/// Per-entry data: title and percentage are shown on the marker when the entry is selected, and
	/// boss drives the header and the 3D camera choice.
	/// </summary>
	[Serializable]
	public class MarkerInfo
	{
		public	String	title;
		public	String	percentage;
		public	bool	boss;
		
		public MarkerInfo(String _title, String _percentage, bool _boss)
		{
			title		= _title;
			percentage	= _percentage;
			boss		= _boss;
		}
	}
	
	public Vector3		基点位置	= new Vector3(0, 115, 0);
	public float		横ステップ	= 600;
	public UIPanel		パネル;		// スクロールエリア
	public UIDragObject タッチエリア;	// スクロールエリアに引っ付いてるコライダ
	public Camera		カメラ;
	public WindowChild	位置表示マーカー;
	public	GameObject	左矢印, 右矢印;
	public	NMHLabel	エリア名;
	public 	GameObject	missionTop, bossTop;
	
	public Vector3 _rootPos { get { return this.基点位置; }}
	public float _xstep { get { return this.横ステップ; }}
	public UIPanel _panel { get { return this.パネル; }}
	public UIDragObject _touchArea { get { return this.タッチエリア; }}
	public Camera _camera { get { return this.カメラ; }}
	public WindowChild _marker { get { return this.位置表示マーカー; }}
	public GameObject _leftArrow { get { return this.左矢印; }}
	public GameObject _rightArrow { get { return this.右矢印; }}
	public NMHLabel	_areaName { get { return this.エリア名; }}
	
	/// <summary>
	/// objects, markerInfo and objNum grow together in addPrefab, so objNum always equals the entry
	/// count and both lists share indices.
	/// </summary>
	List<WindowChild> objects = new List<WindowChild>();
	
	/// <summary>
	/// Local position for the next created entry: starts at the root position and moves right by
	/// one x step per entry.
	/// </summary>
	Vector3 curPos;
	int objNum = 0;
	WindowChild missionPrefabs;
	WindowChild[] bossPrefabs;
	List<MarkerInfo> markerInfo = new List<MarkerInfo>();
	
	public WindowChild MissionPrefabs
	{
		set
		{
			missionPrefabs = value;
		}
	}

	public WindowChild[] BossPrefabs
	{
		set
		{
			bossPrefabs = value;
		}
	}

	public string AreaName
	{
		set
		{
			var self_ = this;
			if (self_._areaName != null) self_._areaName.text = value;
		}
	}

	// Use this for initialization
	public void Awake()
	{
		var self_ = this;
		// The touch area is also moved to the root height so drags line up with the entries.
		curPos = self_._rootPos;
		{
			var l = self_._touchArea.gameObject.transform.localPosition;
			l.y = self_._rootPos.y;
			self_._touchArea.gameObject.transform.localPosition = l;
		}
	}
	
	public void Start()
	{
		MissionSelectView2D self_ = this;
		self_.setBossView(false);
	}
	
	public WindowChild addMission(object param, System.Action<object> handler)
	{
		var self_ = this;
		var markerInfo = new MarkerInfo(string.Empty, string.Empty, false);
		return self_.addPrefab(missionPrefabs, markerInfo, param, handler);
	}

	public WindowChild addBoss(int area_no, object param, System.Action<object> handler)
	{
		// An area without a boss prefab gives null instead of an error, and nothing is added.
		if (area_no < 0 || area_no >= bossPrefabs.Length) return null;
		if (bossPrefabs[area_no] == null) return null;
		{
			var markerInfo = new MarkerInfo(string.Empty, string.Empty, true);
			var self_ = this;
			return self_.addPrefab(self_.bossPrefabs[area_no], markerInfo, param, handler);
		}
	}
	
	public void setMarkerInfo(int index, string title, string percentage)
	{
		// Out-of-range indices are ignored. ToArray copies only references to the MarkerInfo
		// objects, so editing info changes the stored entry.
		if (index < 0 || index >= markerInfo.Count) return;
		var info = markerInfo.ToArray()[index];
		info.title      = title;
		info.percentage = percentage;
	}

	public void setComplete(int index, bool b)
	{
		if (index < 0 || index >= objNum) return;
		var obj = objects.ToArray()[index];
		if (b) obj.EnableCompletion(); else obj.DisableCompletion();
	}
	
	public WindowChild getSelection(int index)
	{
		return (index < 0 || index >= objNum) ? null : objects.ToArray()[index];
	}

	/// <summary>
	/// A null prefab returns null without using a slot or moving curPos.
	/// </summary>
	WindowChild addPrefab(WindowChild @base, MarkerInfo marker, object param, System.Action<object> handler)
	{
		var self_ = this;
		
		if (@base == null) return null;

		var o = (GameObject)(GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)@base.gameObject);
		ExtensionModule.SetParent(o, self_._panel.gameObject);
		ExtensionModule.SetLocalPosition(o, curPos);
		ExtensionModule.SetLocalScale(o, new Vector3(1, 1, 1));
		NMHBehaviour.setLayerRecursively(o, "AREASELECT2D");
		
		// 次の位置を決める
		curPos.x += self_._xstep;
		
		// 初期はハンドラ、クリアアイコン非表示
		var c = o.GetComponent<WindowChild>();
		// The prefab must carry a WindowChild; without it the object is already parented and
		// curPos already advanced when this throws.
		if (! (c != null))
		{
			throw new AssertionFailedException("c != null");
		}
		// New entries start with completion and clear icons hidden.
		self_.defaultInit(c);
		
		this.objects.Add(c);
		this.markerInfo.Add(marker);
		this.objNum++;
		
		// The button is only wired when a handler is given; param is passed through to it.
		if (handler != null) c.setButton(0, param, handler);
		
		return c;
	}
	
	void defaultInit(WindowChild w)
	{
		w.DisableCompletion();
		w.DisableClear();
	}

	/// <summary>
	/// Panel x becomes -xstep*index, so with a step of 600, index 2 gives -1200, which Update
	/// rounds back to 2 and holds. curPos is reset to that value too.
	/// </summary>
	public void setSelect(int index)
	{
		var self_ = this;
		
		if (index < 0 || index >= self_.objNum) return;
		
		float cp; {
			cp = -self_._xstep * index;
			self_.curPos = self_._rootPos;
			self_.curPos.x = cp;
		}
		{
			var l = self_._panel.gameObject.transform.localPosition;
			l.x = self_.curPos.x;
			self_._panel.gameObject.transform.localPosition = l;
		}
	}
	
	/// <summary>
	/// The two headers are exclusive: one is shown, the other hidden.
	/// </summary>
	public void setBossView(bool b)
	{
		if (this.missionTop != null) this.missionTop.SetActiveRecursively(! b);
		if (this.bossTop != null) this.bossTop.SetActiveRecursively(b);
	}
	
	/// <summary>
	/// Throws on an out-of-range index or a null entry instead of returning false.
	/// </summary>
	public bool isBoss(int idx)
	{
		if (0 <= idx && idx < this.markerInfo.Count)
		{
			var mark = this.markerInfo.ToArray()[idx];
			if (mark != null)
			{
				return mark.boss;
			} else throw new Exception("MarkerInfo not found");
		} else throw new Exception("out of bounds:" + idx);
	}
	
	public int CurrentSelect { get { return currentSelect; } }
	
	int currentSelect = 0;
	/// <summary>
	/// Forces the first Update to set the arrows and header even though the selection has not
	/// changed.
	/// </summary>
	bool needUpdate = true;

	
	public void Update()
	{
		var self_ = this;
		
		var t = self_._panel.gameObject.transform;
		var curXX = t.localPosition.x;
		
		int oldSelect = currentSelect;
		// Rounds to the nearest slot: with a step of 600, x=-1000 gives 2.17, so 2, and x=-800
		// gives 1.83, so 1. With no entries the clamps leave -1.
		currentSelect = (int)(-t.localPosition.x / self_._xstep + 0.5f);
		if (currentSelect < 0) currentSelect = 0;
		if (currentSelect >= objNum) currentSelect = objNum - 1;

		if (oldSelect != currentSelect || needUpdate)
		{
			if (self_._leftArrow != null) self_._leftArrow.SetActiveRecursively(currentSelect > 0);
			if (self_._rightArrow != null) self_._rightArrow.SetActiveRecursively(currentSelect < (objNum - 1));
			if (0 <= currentSelect) self_.setBossView(self_.isBoss(currentSelect));
			needUpdate = false;
		}
		

		// 戻りが減衰するように
		float v = 0.15f;
		// Beyond either end of the strip the panel closes 30% of the gap per frame instead of 15%,
		// so it snaps back faster; from -1000 toward -1200 at 0.15 it moves to -1030.
		if (curXX > 0 || !(curXX >= -((objNum - 1)*self_._xstep))) v = 0.3f;

		if (currentSelect >= 0)
		{
			// Easing is skipped while the user drags, so it does not fight the finger.
			if (! self_._touchArea.mPressed)
			{
				float cp = -currentSelect*self_._xstep;
				float lp = t.localPosition.x+((cp-t.localPosition.x) * (v));
				var l = t.localPosition;
				l.x = lp;
				{
					t.localPosition = (l);
				}
			}
			if (currentSelect < markerInfo.Count && self_._marker != null)
			{
				MarkerInfo info = markerInfo.ToArray()[currentSelect];
				if (info != null)		
				{
					self_._marker.Title    = info.title;
					self_._marker.Subtitle = info.percentage;
				}
			}
		}
				
		var dt = Time.deltaTime;
		var amari = Math.Abs(curXX - t.localPosition.x);
		// The threshold scales with frame time, so at 60 fps the marker hides if the panel moved
		// more than about 1.17 units this frame.
		if (amari > (70*dt)) // 70は経験値
		{
			if (self_._marker != null) self_._marker.gameObject.SetActiveRecursively(false);
		}
		else 							// 停止し始め=>マーカーを再開
		{
			if (self_._marker != null) self_._marker.gameObject.SetActiveRecursively(true);
		}
	}
}
