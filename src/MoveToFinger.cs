/*
 * Jumps this object to the world point under each finger-down that FingerGestures reports. The
 * handler is attached in OnEnable and removed in OnDisable.
 */
using UnityEngine;

public class MoveToFinger : MonoBehaviour
{

	void OnEnable () {
	    FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler( this.OnFingerDown );
	}
	
	void OnDisable () {
	    FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler( this.OnFingerDown );
	}

    void OnFingerDown( int fingerIndex, Vector2 fingerPos )
    {
        transform.position = GetWorldPos( fingerPos );
    }

    Vector3 GetWorldPos( Vector2 screenPos )
    {
        Camera cam = Camera.main;
        // The depth passed to ScreenToWorldPoint is the absolute z gap between the object and the
        // main camera. With a camera looking down z, the object stays in its current plane.
        return cam.ScreenToWorldPoint( new Vector3( screenPos.x, screenPos.y, Mathf.Abs( transform.position.z - cam.transform.position.z ) ) );
    }
}
