/*
 * Full-screen loading overlay driven by a reference count: each show increments it, and only the
 * first show activates the object and starts a fade-in. Each hide decrements it, and the one that
 * reaches zero starts a fade-out. Update feeds frame time into updateAlpha and animates the
 * label's dots. The end of the fade-out deactivates the object and re-enables UI touch unless a
 * tutorial is running. _alpha runs from -0.2 to 1.2 while the applied alpha is clamped to 0–1, so
 * full opacity and full transparency are each held briefly at the ends.
 */
using UnityEngine;
using System;

/// <summary>
/// 画面全体を覆う「now loading」
/// </summary>
[Serializable]
public class FullNowLoadingMask : NMHBehaviour {
	public GameObject	べたルート;
	public UILabel		テキスト;
	public UISprite		べた;
	public Color		色 = new Color(0, 0, 0, 1);

	/// <summary>
	/// Number of show calls not yet matched by a hide.
	/// </summary>
	private int			_counter;
	/// <summary>
	/// Unclamped; clamped to 0–1 only when applied to the mask colour.
	/// </summary>
	private float		_alpha = ALPHA_MIN;
	private bool		_alphaPlus;
	
	private	int			_tmpcounter;

	public GameObject _maskRoot {
		get {return べたルート;}
	}		
	public UILabel _nowLoadingText {
		get {return テキスト;}
	}	
	public UISprite _mask {
		get {return べた;}
	}
	
	public Color _color {
		get {return 色;}
		set {色 = value;}
	}
	
	
	[NonSerialized()]
	static private float ALPHA_MIN = -0.2f;
	
	[NonSerialized()]
	static private float ALPHA_MAX =  1.2f;

	/// <summary>
	/// Starts deactivated, so nothing is drawn until the first show.
	/// </summary>
	public void Awake() {
		_counter = 0;
		
		//初期状態では隠蔽する
		this.gameObject.SetActiveRecursively(false);
		return;
	}
	
	public void show() {
		FullNowLoadingMask d = this;
		
		if(_counter <= 0) {
			//一時的なブレンドのため、初期状態へ戻す
			_alpha = ALPHA_MIN;
			_alphaPlus = true;
			// With dt 0 the alpha is unchanged, so this applies alpha 0 (ALPHA_MIN clamped) before
			// the object becomes visible.
			d.updateAlpha(0);
			
			this.gameObject.SetActiveRecursively(true);
			
			// チュートリアル中以外ならタッチを禁止する
			bool isInTutorial = TutorialBase.IsInTutorial();
			if (!isInTutorial) UICamera.disableAll();
		}
		_counter = _counter + 1;
		return;
	}
	
	/// <summary>
	/// Neither starts a fade-out nor deactivates anything; the next show then restarts from a fresh
	/// fade-in.
	/// </summary>
	public void resetCounter() {
		_counter = 0;
	}
	
	public void hide() {
		// Extra hides at a count of zero are ignored, so the count never goes negative.
		if(_counter > 0) {
			_counter = _counter - 1;
			if(_counter <= 0) {
				_alphaPlus = false; //フェードアウトを開始する
			}
		}
		return;
	}
	
	public void reflesh() {
		FullNowLoadingMask d = this;
		
		// Forces the active state to match the counter without fading, then reapplies the current
		// alpha.
		this.gameObject.SetActiveRecursively(_counter > 0);
		d.updateAlpha(0);
	}
	
	private void updateAlpha(float dt) {
		FullNowLoadingMask p = this;

		// 0.2秒間でブレンドする
		float endtime = 0.2f;
		// A frame of 0.2 s or longer is skipped entirely, leaving alpha and colour unchanged for
		// that frame.
		if(dt >= endtime) return;
		
		// フェードアウト中でなければ、フェードイン中とする
		{
			if(_alphaPlus) {
				// フェードインだったら、もっと色を濃くする
				_alpha += (1 / endtime) * dt;
				if(_alpha > ALPHA_MAX) _alpha = ALPHA_MAX;
			} else {
				// フェードアウトだったら、もっと色を薄くする
				if(_alpha > ALPHA_MIN) {
					_alpha -= (1 / endtime) * dt;
					
					// 消えきったら動作を停止する
					if (_alpha <= ALPHA_MIN) {
						_alpha = ALPHA_MIN;
						this.gameObject.SetActiveRecursively(false);
						
						// チュートリアル中以外ならタッチを許可する
						bool isInTutorial = TutorialBase.IsInTutorial();
						if (!isInTutorial) UICamera.enableAll();
					}
				}
			}
		}
				
		// アルファブレンディングをあてはめる
		p._mask.color = p._color;
		float a = _alpha;
		a = (a < 0)? 0 : a;
		a = (a > 1)? 1 : a;
		Color c = p._mask.color;
		c.a = a;
		p._mask.color = c;
		
	}
	
	public bool isCompleted() {
		// True only while active and after _alpha has reached ALPHA_MAX, that is, after the end
		// hold of the fade-in.
		bool result  = this.active;
		if(result) {
			result = !(_alpha < ALPHA_MAX);
		}
		return result;
	}

	public bool isHidden() {
		// True when inactive, or when fading out and _alpha is already at ALPHA_MIN.
		bool result = !this.active;
		if(!result) {
			result = !_alphaPlus;	//フェードアウト中
			if(result) {
				result = !(_alpha > ALPHA_MIN);
			}
		}
		return result;
	}
	
	public void Update() {
		FullNowLoadingMask d = this;
		
		// 動作してないときは、updateAlphaを動作させない
		if(d.isHidden()) return;
		
		// Cycles 0–30, and dots = counter/10, giving 0–3 dots; for example 25 shows two dots, and
		// three dots show only on the frame the counter is 30.
		_tmpcounter = _tmpcounter + 1;
		if(_tmpcounter > 30) _tmpcounter = 0;
		if(d._nowLoadingText != null)
			d._nowLoadingText.text = "NOW LOADING" + new string('.', _tmpcounter / 10);
		
		d.updateAlpha(Time.deltaTime);
	}
}
