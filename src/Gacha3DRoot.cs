/*
 * Stages a treasure-box opening. Each frame, Update eases the camera and the box toward their
 * current target transforms. The main coroutine changes those targets in steps, advanced by the
 * NextStep flag. It snaps to the first poses and then aims the box at its second position. On
 * NextStep it plays the opening and moves the camera. On the next NextStep it sends the box to its
 * final pose and hides the whole object half a second later.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Gacha3DRoot : NMHBehaviour
{
	public TreasureOpen 箱開け君;

	public TreasureOpen _treasureOpen {
		get {
			return 箱開け君;
		}
		set {
			箱開け君 = value;
		}
	}

	public Camera 箱開けカメラ;

	public Camera _treasureCamera {
		get {
			return 箱開けカメラ;
		}
	}

	public Transform 演出前の箱の位置;

	public Transform _1stBoxPos {
		get {
			return 演出前の箱の位置;
		}
	}

	public Transform 最初のカメラ位置;

	public Transform _1stCameraPosition {
		get {
			return 最初のカメラ位置;
		}
	}

	public Transform 演出中の箱の位置;

	public Transform _2ndBoxPos {
		get {
			return 演出中の箱の位置;
		}
	}

	public Transform 演出中のカメラ位置;

	public Transform _2ndCameraPosition {
		get {
			return 演出中のカメラ位置;
		}
	}

	public Transform 演出後の箱の位置;

	public Transform _boxTarget {
		get {
			return 演出後の箱の位置;
		}
	}

	public bool 実験スイッチ;

	public bool NextStep {
		get {
			return 実験スイッチ;
		}
		set {
			実験スイッチ = value;
		}
	}

	private Transform _currentCameraTarget;
	private Transform _currentBoxTarget;

	public void Awake() {
	}

	public void Start() {
		StartCoroutine(main());
	}

	public void disableAnimation() {
		this._treasureOpen.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// A coefficient of 1 places the camera and the box exactly at their first poses, before any
	/// easing starts.
	/// </summary>
	private IEnumerator main() {

		_currentCameraTarget = _1stCameraPosition;
		interpolateTreasureCamera(1f);

		_currentBoxTarget = _1stBoxPos;
		interpolateBoxPosition(1f);

		_currentBoxTarget = _2ndBoxPos;

		while (!NextStep) {
			yield return null;
		}
		NextStep = false;

		// Stops the sequence if the opening object is missing or inactive; the targets set so far
		// stay in place.
		if (_treasureOpen == null || ! _treasureOpen.active) {
			yield break;
		}

		_treasureOpen.play();

		_currentCameraTarget = _2ndCameraPosition;

		// NextStep is not cleared after this second wait, so it stays true once the sequence ends.
		while (!NextStep) {
			yield return null;
		}

		_currentBoxTarget = _boxTarget;

		float fadeTime = 0.5f;

		if (fadeTime > 0) {
			yield return new WaitForSeconds(0.5f);
		}

		this.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Moves 20% of the remaining distance each frame, so the speed depends on frame rate. After 10
	/// frames about 11% of the gap is left.
	/// </summary>
	public void Update() {
		interpolateTreasureCamera(0.2f);
		interpolateBoxPosition(0.2f);
	}

	private void interpolateTreasureCamera(float coef) {
		if (_treasureCamera == null || _currentCameraTarget == null)
			return;

		Transform t = _treasureCamera.transform;
		interpolateTransform(t, _currentCameraTarget, coef);
	}

	private void interpolateBoxPosition(float coef) {
		if (_currentBoxTarget == null || _treasureOpen == null)
			return;

		Transform t = _treasureOpen.gameObject.transform;
		interpolateTransform(t, _currentBoxTarget, coef);
	}

	private void interpolateTransform(Transform t, Transform target, float coef) {
		t.position = Vector3.Lerp(t.position, target.position, coef);
		t.rotation = Quaternion.Lerp(t.rotation, target.rotation, coef);
	}
}
