/*
 * Draws a Load button that starts loading the NMHS scene asynchronously, then shows in a GUIText
 * the seconds since the click.
 */
using UnityEngine;

public class LoadButton : MonoBehaviour {
    public GUIText m_timer;
    private float start;
    
    private void Start()
    {
        // A value of -1 means no load has started, so Update leaves the text empty until the
        // button is pressed.
        start = -1f;
        m_timer.text = string.Empty;
        DontDestroyOnLoad(m_timer);
    }
    
    private void OnGUI()
    {
        Rect pos = new Rect (10, 10, 100, 100);
        
        if( GUI.Button(pos , "Load"))
        {
            start = Time.timeSinceLevelLoad;
            Application.LoadLevelAsync("NMHS");
        }
    }
    
    void Update()
    {
        if(start > 0f)
        {
            m_timer.text = (Time.timeSinceLevelLoad - start).ToString();
        }
    }
}
