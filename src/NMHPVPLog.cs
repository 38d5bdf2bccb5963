/*
 * Keeps a row of UISprite icons used as a log. setLog writes one slot directly, and insertLog
 * scrolls every entry one slot toward index 0 and writes the newest entry into the last slot. An
 * icon_id outside insertIcons clears the target slot by making it transparent instead of setting a
 * sprite.
 */
using UnityEngine;

public class NMHPVPLog : MonoBehaviour {

    public GameObject[] icons = new GameObject[7];
    public string[] insertIcons = new string[3];
    public UnityEngine.Color insertColor = UnityEngine.Color.white;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Awake()
    {
        // Every icon starts fully transparent, so unwritten slots show nothing. Each entry must be
        // set and must carry a UISprite.
        for ( int i = 0; i < icons.Length; i++ )
        {
            icons[i].GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
    }

    public void setLog(int index, int icon_id)
    {
        UISprite icon = null;
        // Negative indexes count from the end: with 7 icons, -1 maps to slot 6. Indexes that are
        // still out of range leave icon null and change nothing.
        if ( index < 0 )
        {
            index = icons.Length + index;
        }

        if ( 0 <= index && index < icons.Length )
        {
            icon = icons[index].GetComponent<UISprite>();
        }

        string iconName= null;
        if ( 0 <= icon_id && icon_id < insertIcons.Length )
        {
            iconName = insertIcons[icon_id];
        }

        if ( icon != null )
        {
            if ( iconName != null )
            {
                icon.spriteName = iconName;
                icon.color = insertColor;
            }
            else
            {
                icon.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            }
        }
    }

    public void insertLog(int icon_id)
    {
        string iconName = null;
        if ( 0 <= icon_id && icon_id < insertIcons.Length )
        {
            iconName = insertIcons[icon_id];
        }

        UISprite icon = null;
        // Copies the sprite and color of each slot into the slot before it, so the old slot 0
        // entry is dropped. After the loop, icon is the last slot reached, and that slot receives
        // the new entry. With fewer than two usable slots, icon stays null and the assignment
        // below throws.
        for ( int index = 1 ; index < icons.Length; index++ )
        {
            GameObject before, after;
            before = icons[index-1];
            after = icons[index];
            if ( before == null || after == null ) continue;

            UISprite beforeSprite, afterSprite;
            beforeSprite = before.GetComponent<UISprite>();
            afterSprite  = after.GetComponent<UISprite>();
            icon = afterSprite;
            beforeSprite.spriteName = afterSprite.spriteName;
            beforeSprite.color = afterSprite.color;
        }

        if ( iconName != null )
        {
            icon.spriteName = iconName;
            icon.color = insertColor;
        }
        else 
        {
            icon.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
    }
}
