/*
 * Shows life by stretching the first child UIFilledSprite along x in proportion to val/max. The
 * stretch is relative to the scale the sprite had at Start.
 */
using UnityEngine;
using System.Collections;

public class NMHPVPLifeMeter : MonoBehaviour 
{
    public UnityEngine.Vector3 defaultScale;
    public UIFilledSprite target;

	// Use this for initialization
	void Start () {
        target = GetComponentInChildren<UIFilledSprite>();
        if ( target != null )
        {
            defaultScale = target.transform.localScale;
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void setLife(System.Collections.Hashtable p)
    {
        int val = (int)p["val"];
        int max = (int)p["max"];
        Vector3 newScale = new Vector3();
        // The product is a float, so the division is a float division. For example, defaultScale.x
        // 200 with val 30 and max 100 gives 60, while y and z keep their starting values.
        newScale.x = defaultScale.x * val / max;
        newScale.y = defaultScale.y;
        newScale.z = defaultScale.z;

        if ( target != null )
        {
            target.transform.localScale = newScale;
        }
    }


}
