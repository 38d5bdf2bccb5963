/*
 * Animates a skill gauge filling up, with optional level-ups. startAnimation runs the main
 * coroutine, which drives the gaugeBody TweenScale through setGaugeRate. It waits for each tween
 * to finish by means of TweenHook callbacks. For each level-up it plays a flash and a level-up
 * animation, then refills the gauge from empty. IsEndOfAnimation turns true only when the whole
 * sequence is done.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Gacha2DRoot : NMHBehaviour
{
	public GameObject ゲージメイン;
	public TweenScale 伸びるゲージ本体;
	public GameObject レベルアップ;
	public UITweener[] ぴかっとするtween;
	public AnimationHook レベルアップアニメーション;
	public float 最初にゲージが伸び始めるまでの時間;
	public float ピカ時にゲージが伸び始めるまでの時間 = 0.5f;
	public float ゲージがいっぱいまで伸びる所用時間 = 1f;
	public bool ピカ時に前のレベルアップ停止 = true;

	public bool テスト用再生スイッチ;
	public int テスト用レベルアップ数;
	public int テスト用最初の修練度;
	public int テスト用最後の修練度;

	public GameObject gauge {
		get {
			return ゲージメイン;
		}
	}

	public TweenScale gaugeBody {
		get {
			return 伸びるゲージ本体;
		}
	}

	public GameObject levelUpRoot {
		get {
			return レベルアップ;
		}
	}

	public UITweener[] flashTweener {
		get {
			return ぴかっとするtween;
		}
	}

	public AnimationHook levelUpAnimation {
		get {
			return レベルアップアニメーション;
		}
	}

	public float firstLeadingWaitTime {
		get {
			return 最初にゲージが伸び始めるまでの時間;
		}
	}

	public float secondLeadingWaitTime {
		get {
			return ピカ時にゲージが伸び始めるまでの時間;
		}
	}

	public float gaugeSpeedTime {
		get {
			return ゲージがいっぱいまで伸びる所用時間;
		}
	}

	public bool resetLevelupAtPika {
		get {
			return ピカ時に前のレベルアップ停止;
		}
	}

	public bool debugStart {
		get {
			return テスト用再生スイッチ;
		}
		set {
			テスト用再生スイッチ = value;
		}
	}

	public int debugLevelUp {
		get {
			return テスト用レベルアップ数;
		}
	}

	public int debugInitRate {
		get {
			return テスト用最初の修練度;
		}
	}

	public int debugFinalRate {
		get {
			return テスト用最後の修練度;
		}
	}

	private bool endOfAnimation;
	private float gaugeDuration;
	private Vector3 gaugeStartScale;
	private Vector3 gaugeEndScale;

	/// <summary>
	/// Caches the tween's duration and start and end scales before any run. setGaugeRate overwrites
	/// the tween's from and to values, so these cached copies keep every later rate mapped to the
	/// original full range.
	/// </summary>
	public void Awake() {
		levelUpRoot.SetActiveRecursively(false);
		gauge.SetActiveRecursively(false);
		deactivate(flashTweener);
		gaugeDuration = this.gaugeSpeedTime;
		gaugeStartScale = this.gaugeBody.getFrom();
		gaugeEndScale = this.gaugeBody.to;
		debugStart = false;
	}

	public void startAnimation(int levelUp) {
		StartCoroutine(main(levelUp, 0, 1));
	}

	/// <summary>
	/// Only starts the coroutine. The null return value cannot be yielded on to wait for
	/// completion; poll IsEndOfAnimation instead.
	/// </summary>
	public IEnumerator startAnimation(int levelUp, float initRate, float finalRate) {
		StartCoroutine(main(levelUp, initRate, finalRate));
		return null;
	}

	public void disable() {
		this.gameObject.SetActiveRecursively(false);
	}

	public bool IsEndOfAnimation {
		get {
			return endOfAnimation;
		}
	}

	private IEnumerator main(int levelUp, float initRate, float finalRate) {
		endOfAnimation = false;

		NMHBehaviour.resetNGUIComponents(this.gameObject);

		gauge.SetActiveRecursively(true);
		levelUpRoot.SetActiveRecursively(false);
		deactivate(flashTweener);

		deactivate(gaugeBody);

		var fin = false;

		// With no level-up, the gauge tweens once from initRate to finalRate. It waits only when
		// the gauge grows, because a zero or negative span gives no forward tween to wait for.
		if (levelUp <= 0) {

			setGaugeRate(initRate, finalRate, firstLeadingWaitTime);

			if (initRate < finalRate) {

				TweenHook.init(gaugeBody, delegate() {
					fin = true;
				});

				while (!fin) {
					yield return null;
				}
			}
		}
		else {

			// With level-ups, the gauge first fills from initRate to full.
			setGaugeRate(initRate, 1, firstLeadingWaitTime);

			TweenHook.init(gaugeBody, delegate() {
				fin = true;
			});

			while (!fin) {
				yield return null;
			}

			var laend = true;

			for (int i = 0; i < levelUp; i++) {

				// When resetLevelupAtPika is set, the previous level-up display is cut off at the
				// next flash. Otherwise the loop waits for that animation's callback first.
				if (resetLevelupAtPika) {
					deactivate(levelUpRoot);
				}
				else {
					while (!laend) {
						yield return null;
					}
				}

				activate(flashTweener);

				if (levelUpAnimation != null) {

					laend = false;

					levelUpAnimation.init(delegate() {
						laend = true;
					});

					activate(levelUpRoot);
				}

				// Intermediate level-ups refill to full, and only the last one stops at finalRate.
				// If the last rate is 0 or less, no tween is awaited and the loop ends.
				float toRate = (i != levelUp - 1) ? 1 : finalRate;

				setGaugeRate(0, toRate, secondLeadingWaitTime);

				if (toRate > 0) {

					fin = false;
					TweenHook.init(gaugeBody, delegate() {
						fin = true;
					});

					while (!fin) {
						yield return null;
					}
				}
				else {
					break;
				}
			}

			while (!laend) {
				yield return null;
			}
		}

		endOfAnimation = true;
	}

	/// <summary>
	/// Maps rates 0..1 to the x scale between the cached start and end, and scales the duration by
	/// the span. Example: gaugeDuration 1, start 0.25, end 1, x from 0 to 2. This gives a duration
	/// of 0.75 and x going from 0.5 to 2.
	/// </summary>
	private void setGaugeRate(float start, float end, float leadTime) {
		float dur = gaugeDuration * (end - start);
		float length = gaugeEndScale.x - gaugeStartScale.x;
		float sx = gaugeStartScale.x + length * start;
		float ex = gaugeStartScale.x + length * end;

		this.gaugeBody.duration = dur;

		Vector3 vv = this.gaugeBody.fromValue;
		float v = sx;
		vv.x = v;
		this.gaugeBody.fromValue = vv;
		this.gaugeBody.to.x = ex;
		this.gaugeBody.leadingWaitTime = leadTime;
		activate(this.gaugeBody);
	}

	private static void deactivate(UnityEngine.MonoBehaviour c) {
		c.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// The array versions skip null entries; the single-object versions do not.
	/// </summary>
	private static void deactivate(UnityEngine.MonoBehaviour[] cs) {
		foreach (var c in cs) {

			if (c != null) {
				c.gameObject.SetActiveRecursively(false);
			}
		}
	}

	private static void deactivate(UnityEngine.GameObject c) {
		c.SetActiveRecursively(false);
	}

	private static void activate(UnityEngine.MonoBehaviour c) {
		c.gameObject.SetActiveRecursively(true);
		NMHBehaviour.resetNGUIComponents(c.gameObject);
	}

	private static void activate(UnityEngine.MonoBehaviour[] cs) {
		foreach (var c in cs) {
			if (c == null) {
				continue;
			}

			c.gameObject.SetActiveRecursively(true);
			NMHBehaviour.resetNGUIComponents(c.gameObject);
		}
	}

	private static void activate(UnityEngine.GameObject c) {
		c.SetActiveRecursively(true);
		NMHBehaviour.resetNGUIComponents(c);
	}

	/// <summary>
	/// Inspector test trigger. The percent fields are divided by 100, so 50 becomes a rate of 0.5.
	/// </summary>
	public void Update() {
		if (debugStart) {
			debugStart = false;
			startAnimation(debugLevelUp, debugInitRate / 100.0f, debugFinalRate / 100.0f);
		}
	}
}
