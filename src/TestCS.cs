/*
 * Debug receivers that print what they are given. hige prints the Hashtable entries for keys a to
 * d along with their runtime types.
 */
using UnityEngine;
using System.Collections;

public class TestCS : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void hoge(int para)
    {
        print("hoge para=" + para);
    }

    void hige(System.Collections.Hashtable tbl)
    {
        print("hige tbl=" + tbl);
        // A missing key yields null, so GetType throws. The final cast needs d to hold a boxed
        // int.
        print("tbl[a]=" + tbl["a"] + " type=" + tbl["a"].GetType());
        print("tbl[b]=" + tbl["b"] + " type=" + tbl["b"].GetType());
        print("tbl[c]=" + tbl["c"] + " type=" + tbl["c"].GetType());
        print("tbl[d]=" + tbl["d"] + " type=" + tbl["d"].GetType());
        print("tbl[d]=" + (int)tbl["d"]);

    }
}
