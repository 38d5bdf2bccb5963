using UnityEngine;

public class NMHPVPLogResult : NMHPVPLog {

    private int lastSetIndex;

	// Use this for initialization
	void Start () {
        lastSetIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}


    /// <summary>
    /// insertLog(-1) leaves the end empty. Lowering lastSetIndex keeps the next addResult on the
    /// slot after the last result.
    /// </summary>
    void shiftResult()
    {
        insertLog(-1);
        lastSetIndex--;
    }

    /// <summary>
    /// setLog ignores indexes past the end, but the counter still grows.
    /// </summary>
    void addResult(int icon_id)
    {
        setLog(lastSetIndex, icon_id);
        lastSetIndex++;
    }
}
