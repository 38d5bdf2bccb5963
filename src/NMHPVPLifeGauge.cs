/*
 * Shows life as a row of UISprite segments. Segments from index 0 upward, up to the number of lost
 * segments, are drawn in hideColor, and the rest keep their original colors.
 */
using UnityEngine;
using System.Collections;

public class NMHPVPLifeGauge : MonoBehaviour {

    private int life;
    public Color hideColor = Color.black;
    public UISprite[] gauges = new UISprite[12];
    private Color[] defaultColors;

    Color getDefaultColor(int idx)
    {
        // Caches every segment's color on first use. Start's first updateGauge runs with full
        // life, so the cache is taken before any segment is recolored.
        if ( defaultColors == null )
        {
            defaultColors = new Color[gauges.Length];
            for ( int i = 0; i < gauges.Length; i++ )
            {
                defaultColors[i] = gauges[i].color;
            }
        }

        return defaultColors[idx];
    }
	// Use this for initialization
	
	void Start () {
        life = gauges.Length;
        updateGauge();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void updateGauge()
    {
        int hideLength = gauges.Length - life;
        for ( int i = 0; i < gauges.Length; i++ )
        {
            UISprite gauge = gauges[i];
            if ( i >= hideLength )
            {
                gauge.color = getDefaultColor(i);
            }
            else 
            {
                gauge.color = hideColor;
            }
        }
    }

    public void setLife(System.Collections.Hashtable p)
    {
        int val = (int)p["val"];
        int max = (int)p["max"];

        // Uses integer scaling. With 12 segments and max 100, val 50 gives 6 and val 5 gives 0,
        // which is raised to 1 so that any nonzero life stays visible. A max of 0 throws.
        life = val * gauges.Length / max;
        if ( val > 0 && life == 0 ) life = 1;
        updateGauge();
    }
}
