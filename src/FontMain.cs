/*
 * Adds a handler to each label so that whenever the label changes, its local y becomes half of its
 * current height.
 */
using UnityEngine;

[System.Serializable]
public class FontMain : MonoBehaviour
{
	public NMHLabel[] labels = new NMHLabel[3];

	public void Start()
	{
		for(var i=0;i<labels.Length;i++){
			// A per-iteration copy, so each handler reads its own label rather than the final loop
			// value.
			var index = i;
			float height = 0;
			Vector3 vec = Vector3.zero;
			labels[index].mOnModified.AddHandler(()=>{
				height = labels[index].size.y / 2;
				vec = labels[index].gameObject.transform.localPosition;
				vec.y = height;
				labels[index].gameObject.transform.localPosition = vec;
			});
		}
	}

	// Update is called once per frame
	public void Update () {
	}
}
