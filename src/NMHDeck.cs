/*
 * Drives a row of UISprite slots that are addressed by index. Each slot shows an icon name and a
 * tint, both picked by id from the icons and iconColors arrays, and resetDeck returns every slot
 * to emptyIcon and defaultColor. The public setters read their arguments as int values from a
 * Hashtable, and all of them write through setDeck.
 */
using UnityEngine;
using System.Collections;

public class NMHDeck : MonoBehaviour {

    public GameObject[] slots = new GameObject[3];
    public string emptyIcon = "icon_q.png";
    public Color defaultColor = Color.white;

    public string[] icons = new string[4];
    public Color[] iconColors = new Color[]{new Color(), new Color(), new Color()};

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Returns null for an index outside slots or for an unassigned slot, so setDeck skips bad
    /// indexes without error.
    /// </summary>
    UISprite getSlot(int index)
    {
        if ( index < 0 || slots.Length <= index ) return null;
        if (slots[index] == null ) return null;

        return slots[index].GetComponent<UISprite>();
    }

    /// <summary>
    /// A null icon_name keeps the current sprite and changes only the color, which is how
    /// setDeckColor recolors a slot.
    /// </summary>
    void setDeck(int index, string icon_name, Color color)
    {
        UISprite slot = getSlot(index);
        if (slot == null ) return;

        if ( icon_name != null )
        {
            slot.spriteName = icon_name;
        }
        slot.color = color;
    }

    public void setDeckEmpty(int index)
    {
        setDeck(index, emptyIcon, defaultColor);
    }

    public void setDeckIconWithDefaultColor(System.Collections.Hashtable p)
    {
        // The Hashtable values are unboxed, so each must be a boxed int; a missing key or a value
        // of another type throws.
        int index = (int)p["index"];
        int choise = (int)p["choise"];

        if (choise < 0 || icons.Length <= choise) return;

        setDeck(index, icons[choise], defaultColor);
    }


    public void setDeckColor(System.Collections.Hashtable p)
    {
        int index = (int)p["index"];
        int color_id = (int)p["color_id"];

        if (color_id < 0 || iconColors.Length <= color_id) return;

        setDeck(index, null, iconColors[color_id]);
    }

    public void setDeckIcon(System.Collections.Hashtable p)
    {
        int index = (int)p["index"];
        int choise = (int)p["choise"];
        int color_id = (int)p["color_id"];

        setDeck(index, icons[choise], iconColors[color_id]);
    }

    public void resetDeck()
    {
        for ( int i = 0; i < slots.Length; i++ )
        {
            setDeckEmpty(i);
        }
    }


}
