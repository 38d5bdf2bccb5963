/*
 * Keeps a list of directories and builds one asset bundle URL per directory from the device ID and
 * revisionPrefix.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AssetBundleObject : MonoBehaviour
{
	public string revisionPrefix = "v1";
	public string[] _directories = new string[]{};
	public string[] directories {
		get{
			var list = new List<string>();
			foreach(var dir in _directories){
				if(!string.IsNullOrEmpty(dir)) list.Add(dir);
			}
			return list.ToArray();
		}
	}

	/// <summary>
	/// Unlike directories, this also keeps empty entries; each name is the directory passed through
	/// NMHUtil.urlAppendSlahIfNeed, then deviceID, "_", revisionPrefix and ".unity3d".
	/// </summary>
	public string[] bundleNames { get{
			var names = new List<string>();
			foreach(var dir in _directories){
				var path = NMHUtil.urlAppendSlahIfNeed(dir) + LoginContext.Instance().deviceID + "_" + revisionPrefix + ".unity3d";
				names.Add(path);
			}
			return names.ToArray();
		}
	}

	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
	}
}
