using UnityEngine;

public class NMHPVPLogChoise : NMHPVPLog {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Pushes a new choice icon into the end of the log.
    /// </summary>
    void shiftChoise(int icon_id)
    {
        insertLog(icon_id);
    }
}
