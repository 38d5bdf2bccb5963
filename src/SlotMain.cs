/*
 * Runs a three-reel slot animation. Start finds five pictures per reel, chains the stops so each
 * reel's stop callback schedules the next reel's stop, and sets the targets. MainProg then starts
 * the reels in turn, and Update moves them every frame. After the right reel stops,
 * processFinalize waits, dispatches the event and destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public partial class SlotMain : NMHBehaviour {

	[NonSerialized]
	public static float speedMax = 10;
	[NonSerialized]
	public static float acc = 15;
	[NonSerialized]
	protected static int PIC_NUM_MAX = 5;
	[NonSerialized]
	protected static float PIC_STOP_Y;
	[System.Serializable]
	public enum PicType : int{
		BAR,
		BELL,
		CHERRY,
		SEVEN,
		WATER_MELON,
		/// <summary>
		/// Only the first five values name pictures, because initWithName gives picture i the type
		/// (PicType)i. MISS is handled by updateTargetType.
		/// </summary>
		NUM_MAX,
		MISS,
	}
	
	[System.Serializable]
	public class _Reel {
		protected bool started = false;
		protected bool stopped = false;
		protected float stopTime = 0;
		protected float speed = 0;
		protected float elapsedTime = 0;
		[System.Serializable]
		public class _Picture {
			public SlotMain.PicType type = SlotMain.PicType.BAR;
			public UnityEngine.GameObject pic;
		}

		/// <summary>
		/// Indexed by PicType value. shuffle only swaps y positions, so the index and type of each
		/// entry never change.
		/// </summary>
		protected _Picture[] picList = new _Picture[PIC_NUM_MAX];
		protected _Picture targetPic;
		protected Action callback;
		protected float picDy;
		
		public bool stoppable {
			get {
				// Zero means no stop is scheduled. stop sets this to the reel's elapsed time plus
				// a delay.
				return stopTime != 0;
			}
		}

		public void initWithName( string baseName ) {
			stopTime = 0;
			for( int i = 0; i < PIC_NUM_MAX; i++ ) {
				// Pictures are found as baseName plus index, e.g. "Slot_Reel/Picture_L0" to
				// "Slot_Reel/Picture_L4".
				string name = baseName + i;
				picList[i] = new _Picture();
				picList[i].pic = findGameObjectWithPath(name);
				if(picList[i].pic == null) throw new Exception("not found");
				picList[i].type = (SlotMain.PicType)i;
			}
			
			// Spacing between neighbouring pictures, less one and rounded: y 100 and 40 give 59.
			// onUpdate uses it to wrap pictures that scroll off.
			picDy = UnityEngine.Mathf.Round( picList[0].pic.transform.localPosition.y - picList[1].pic.transform.localPosition.y - 1 );
			
			shuffle();
		}
		public void start() {
			elapsedTime = 0;
			started = true;
		}
		public void stop( float stopTime_, Action callback_ ) {
			stopTime = elapsedTime + stopTime_;
			callback = callback_;
		}
		public void shuffle() {
			for( int i = 0; i < PIC_NUM_MAX - 1; i++ ) {
				// j picks one of the remaining slots, and 0 leaves picture i where it is.
				int j = UnityEngine.Random.Range(0, PIC_NUM_MAX - i);
				if( j != 0 ) {
					float oy = picList[i].pic.transform.localPosition.y;
					float ny = picList[i+j].pic.transform.localPosition.y;
					UnityEngine.Vector3 pos;
					
					pos = picList[i].pic.transform.localPosition;
					pos.y = ny;
					picList[i].pic.transform.localPosition = pos;
					
					pos = picList[i+j].pic.transform.localPosition;
					pos.y = oy;
					picList[i+j].pic.transform.localPosition = pos;
				}
			}
		}
		
		public void setTarget( SlotMain.PicType target ) {
			int idx = (int)target;
			// MISS and NUM_MAX are rejected here because their values, 6 and 5, are out of range.
			if( !(0 <= idx && idx < PIC_NUM_MAX) ) throw new AssertionFailedException("(0 <= idx) and (idx < PIC_NUM_MAX)");
			targetPic = picList[idx];
		}
		
		public void onUpdate() {
			if( stopped ) return;
			if( started ) {
				elapsedTime += UnityEngine.Time.deltaTime;
				if( speed < speedMax ) speed = UnityEngine.Mathf.Min(speedMax, speed + UnityEngine.Time.deltaTime * acc);
				// After the stop time, if the target will cross PIC_STOP_Y this frame, speed is
				// cut to the exact remaining distance, so the move below lands it on PIC_STOP_Y.
				// For example, y 3 with speed 10 and stop 0 gives speed 3. That last move still
				// runs before stopped takes effect.
				if( targetPic != null && stoppable && elapsedTime > stopTime )
					if( targetPic.pic.transform.localPosition.y > PIC_STOP_Y && targetPic.pic.transform.localPosition.y - speed <= PIC_STOP_Y ) {
						//停止レーンにきた
						speed = targetPic.pic.transform.localPosition.y - PIC_STOP_Y;
						stopped = true;
						// For the first two reels the callback schedules the next reel's stop,
						// counted from that reel's own elapsed time.
						if( callback != null ) callback();
				
					}
				for( int i = 0; i < picList.Length; i++ ) {
					float y = picList[i].pic.transform.localPosition.y - speed;
					UnityEngine.Vector3 pos = picList[i].pic.transform.localPosition;
					pos.y = y;
					picList[i].pic.transform.localPosition = pos;
					// Below -picDy-5 a picture jumps up by five spacings: with picDy 59, below -64
					// it moves up 295.
					if(picList[i].pic.transform.localPosition.y < (-picDy) - 5) {
						float ny = picList[i].pic.transform.localPosition.y + (picDy * PIC_NUM_MAX);
						pos.y = ny;
						picList[i].pic.transform.localPosition = pos;
					}
				}

			}
		}
	}
	
	public float startTime1 = 1.0f;
	public float startTime2 = 0.1f;
	public float startTime3 = 0.1f;
	public float stopTime = 1.5f;
	public float stopInterval1 = 0.3f;
	public float stopInterval2 = 0.6f;
	public float endTime = 0.5f;
	public UnityEngine.GameObject[] slotMask;
	public EventDispatcher eventDispatcher = new EventDispatcher();

	public SlotMain.PicType targetType_;
	protected _Reel lReel = new _Reel();
	protected _Reel cReel = new _Reel();
	protected _Reel rReel = new _Reel();

	
	public void Awake() {

		// When SystemProgram.IsKomattaGalaxy is true, every assigned mask object is deactivated.
		if (SystemProgram.IsKomattaGalaxy() && slotMask != null) {
			foreach(GameObject go in slotMask)
			{
				if(go != null)
				{
					go.SetActiveRecursively(false);
				}
			}
		}
		
	}

	public void Start() {
	
		lReel.initWithName("Slot_Reel/Picture_L");
		cReel.initWithName("Slot_Reel/Picture_C");
		rReel.initWithName("Slot_Reel/Picture_R");
		
		// The left reel stops stopTime after it starts. The centre reel stops stopInterval1 after
		// the left one stops, and the right reel stops stopInterval2 after the centre one. Only
		// then does finalization run.
		lReel.stop(stopTime, ()
					=> cReel.stop(stopInterval1, ()
						=> rReel.stop(stopInterval2, ()
							=> StartCoroutine(processFinalize())
			)));
		
		// This must follow initWithName, because setTarget reads the picture lists it fills.
		updateTargetType();
		StartCoroutine(MainProg());
	}
	
	public IEnumerator MainProg() {
		// A zero or negative delay starts the reel in the same frame.
		if(startTime1 > 0) yield return new WaitForSeconds(startTime1);
		lReel.start();
		if(startTime2 > 0) yield return new WaitForSeconds(startTime2);
		cReel.start();
		if(startTime3 > 0) yield return new WaitForSeconds(startTime3);
		rReel.start();
	}
	
	public void Update() {
		
		lReel.onUpdate();
		cReel.onUpdate();
		rReel.onUpdate();
	}
	
	public PicType targetType {
		get {
			return targetType_;
		}
		set {
			targetType_ = value;
			updateTargetType();
		}
	}
	
	public void updateTargetType() {
		if( targetType_ == PicType.MISS ) {
			int l = UnityEngine.Random.Range(0, PIC_NUM_MAX);
			int c = UnityEngine.Random.Range(0, PIC_NUM_MAX);
			// r is drawn from four values and moved up past c, so the centre and right differ: c 2
			// and r 2 give r 3. That rules out three of a kind.
			int r = UnityEngine.Random.Range(0, PIC_NUM_MAX - 1);
			if( c <= r ) r += 1;
			lReel.setTarget((PicType)l);
			cReel.setTarget((PicType)c);
			rReel.setTarget((PicType)r);
		}else{
			lReel.setTarget(targetType_);
			cReel.setTarget(targetType_);
			rReel.setTarget(targetType_);
		}
	}
	
	public IEnumerator processFinalize() {
		if(endTime > 0) yield return new WaitForSeconds(endTime);
		// Listeners are notified before the object is destroyed.
		eventDispatcher.Dispatch();
		destroyMe();
	}
	public void destroyMe() {
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
}
