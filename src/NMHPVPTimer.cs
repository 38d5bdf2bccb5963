/*
 * Uses a UISlider on this object as a timer or life bar. It is driven by messages that carry a
 * target name, and a timer whose GameObject name differs ignores them. While extending, the value
 * rises each frame and TimeOver is sent upward once it passes 1. decrementLife lowers the value
 * and sends noLife at zero.
 */
using UnityEngine;

public class NMHPVPTimer : MonoBehaviour
{
    bool extending;
	// Use this for initialization
	void Start () 
    {
        extending = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if ( !extending ) return;

        // Adds 1/300 before the check and another 1/60 when writing back, 0.02 per frame in all.
        // TimeOver is sent on every such frame until extending is stopped.
        float val = getValue();
        val += 1.0f/300.0f;
        if ( val > 1.0f ) 
        {
            SendMessageUpwards("TimeOver");
        }
        setValue(val + 1.0f/60.0f);

	}

    public void startExtending(string myName)
    {
        if ( name.CompareTo(myName) != 0 )
        {
            print("failed to start extending: name = " + name + " CompareTo:" + myName);
            return;
        }

        extending = true;
        print("start extending");
    }

    public void stopExtending(string myName)
    {
        if ( name.CompareTo(myName) != 0 )
        {
            print("failed to stop extending: name = " + name + " CompareTo:" + myName);
            return;
        }

        extending = false;
    }

    void setValue(float val)
    {
        UISlider slider = GetComponent<UISlider>();
        if ( slider != null )
        {
            slider.sliderValue = val;
        }
        else 
        {
			Debug.LogWarning("no slider:" + name);
		}
    }

    float getValue()
    {
        UISlider slider = GetComponent<UISlider>();
        if ( slider != null )
        {
            return slider.sliderValue;
        }

        return 0.0f;
        
    }

    public void zeroValue(string myName)
    {
        if ( name.CompareTo(myName) != 0 ) return;
        setValue(0.0f);
    }

    public void fillValue(string myName)
    {
        if ( name.CompareTo(myName) != 0 ) 
        {
            print("failed to fill value: " + name + " myName:" + myName);
            return;
        }

        print("fill value: " + name);
        setValue(1.0f);
    }

    public void decrementLife(string myName)
    {
        if ( name.CompareTo(myName) != 0 ) return;

        float value = getValue();
        // Four steps of 0.25 take a full slider to 0. At 0, noLife is sent with this timer's name.
        value -= 0.25f;

        if ( value <= 0.0f )
        {
            SendMessageUpwards("noLife", name);
        }
        setValue(value);
    }


    void InitPVP()
    {
        // Has no name check, so every timer that receives it resets to 0.
        Debug.LogWarning("receivedd initpvp");
        setValue(0.0f);
    }
}
