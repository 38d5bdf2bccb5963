/*
 * Places a tappable mark at the screen's left edge and, on a mouse press inside the matching
 * screen corner, calls OpenSocialUtil.launchPortalApp. Load creates one persistent instance from a
 * prefab. Update moves and rescales the button each frame unless FixMarkPosition is set. The
 * opened flag is set by launch and cleared in the portal callback, and it blocks another launch
 * while one is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MobageMark : NMHBehaviour {
	public WindowChild.Button モバゲマークボタン;
    [NonSerialized]
    private static MobageMark instance = null;

    public WindowChild.Button _mobageMark {
        get { return モバゲマークボタン; }
    }

    private bool fixMarkPosition = false;
    public bool FixMarkPosition {
        get { return fixMarkPosition; }
        set { fixMarkPosition = value; }
    }

	private bool opened = false;

	public void Awake() {
	}
	
	public void Update() {
		MobageMark that = this;

		if (fixMarkPosition)
		{
			return;
		}

		int resolutionX = Screen.width;
		int resolutionY = Screen.height;
		float screenWidth = 640f;
		float screenHeight = 960f;
		
		float markPositionX = -screenWidth / 2f;
		// Half the screen height, measured in units where the width is 640: a 640x1136 screen
		// gives 1136 / (640/640) / 2 = 568, with x at -320.
		float markPositionY = resolutionY / (resolutionX / screenWidth) / 2f;
		float markScale = screenWidth * 0.11875f;
		
		that._mobageMark.obj.transform.localPosition = new Vector3(markPositionX, markPositionY, 0);
		that._mobageMark.obj.transform.localScale = new Vector3(markScale, markScale, 1);

	}
	
	public void OnGUI() {
		MobageMark that = this;
		
		Event currentEvent = Event.current;
		EventType eventType= currentEvent.type;
		Vector2 point = currentEvent.mousePosition;
		// The hit area is 11.875% of the screen on each axis, measured from the GUI origin; on
		// 640x960 that is the first 76 by 114 pixels.
		double screenBoundF_X = (Screen.width * 0.11875);
		double screenBoundF_Y = (Screen.height * 0.11875);

		if ((eventType == EventType.MouseDown) && (point.x < screenBoundF_X) && (point.y < screenBoundF_Y) && !this.opened) {
			StartCoroutine(that.launch());
		}
	}

	IEnumerator launch() {

		this.opened = true;
		OpenSocialUtil osu = OpenSocialUtil.getInstance();
		osu.launchPortalApp(delegate () {

			this.opened = false;
			
            string message = "deviceName:" + SystemInfo.deviceName + " deviceType:" + SystemInfo.deviceType + " deviceModel:" + SystemInfo.deviceModel;

			NetLogger.NetLog(message);
			
			Debug.Log(message);
			TestFlightSDK.Log(message);
		});
		
		while (this.opened)
		{
			yield return null;
		}
	}
	
	public static MobageMark Load() {
		if (instance == null) {
			GameObject go = NMHBehaviour.instantiateResource("UI/MobageMark");
			MobageMark c = go.GetComponent(typeof(MobageMark)) as MobageMark;
			if (c == null) {
				throw new AssertionFailedException("c != null");
			}
			GameObject.DontDestroyOnLoad(go);
			instance = c;
			
		}
		return instance;
	}
}
