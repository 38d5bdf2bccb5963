/*
 * Downloads an asset bundle with WWW and keeps its loaded objects so they can be instantiated by
 * index, by name or as the main asset. LoadStart starts a request, and Update polls it each frame;
 * on first success it loads every object in the bundle and records each GameObject's name in
 * objnames. SetObjects is a second way to fill objs and objnames without a download.
 * InstantiateByIndex depends on objs and objnames from either path, while InstantiateByName and
 * InstantiateMainAsset use assetBundle, which the Update path assigns.
 */
using UnityEngine;

[System.Serializable]
public class AssetBundleLoader : MonoBehaviour {
	public Object[] objs=new Object[1];	//ロードしてからセットする
	public AssetBundle assetBundle;
	protected string[] objnames= new string[0];

	protected WWW www;
	/// <summary>
	/// Stops Update from loading the same finished bundle twice; LoadStart clears it, and Update
	/// and SetObjects set it.
	/// </summary>
	protected bool complete=false;


	/// <summary>
	/// Parallel to objs: entry i is the name of objs[i] when that object is a GameObject, and stays
	/// null otherwise.
	/// </summary>
	public string[] names {get{return objnames;}}
	

	// Use this for initialization
	public void Start() 
	{
	}

	public WWW LoadStart(string url){
		www = new WWW(url);
		complete = false;
		return www;
	}


	//SetObjectsされたAssetBundleのすべてのオブジェクトからindexのものを生成
	public void InstantiateByIndex(int index)
	{
		// The bound comes from objnames, not objs; before any load objs has one slot but objnames
		// is empty, so index 0 returns here.
		if(index<0 || objnames.Length<=index) return;
		// Entries that are not GameObjects are skipped without instantiating.
		UnityEngine.Object obj1 = objs[index] as GameObject;
		if(obj1 != null){
			GameObject.Instantiate(objs[index]);
		}
	}
	//すべてのオブジェクトからnameのものを生成、SetObjects不要。
	public void InstantiateByName(string s)
	{
		// Needs assetBundle to be set; a name with no GameObject of that name gives null and
		// returns.
		GameObject obj1 = assetBundle.Load(s, typeof(GameObject) ) as GameObject;
		if(obj1==null) return;
		GameObject obj2 = obj1 as GameObject;
		if (obj2 != null) {
			StageWithLightmap bundle = obj2.GetComponent<StageWithLightmap>();
			GameObject.Instantiate(obj2);
		}
	}

	public void InstantiateMainAsset()
	{
		GameObject.Instantiate(assetBundle.mainAsset);
	}

	public void SetObjects(Object[] _objs)
	{
		objs=_objs;
		complete=true;
		objnames= new string[objs.Length];
		for(var i=0;i<objs.Length;i++){
			UnityEngine.GameObject object1 = objs[i] as GameObject;
			if(object1 != null){
				objnames[i]=object1.name;
				StageWithLightmap bundle = object1.GetComponent<StageWithLightmap>();
			}
		}
	}

	// Update is called once per frame
	public void Update(){
		if(www!=null){
			if(www.isDone){
				if(www.error!=null){
					string str = "asset bundle loading error: " + www.error;
					NetLogger.AppLog(str, "AssetBundleLoader", 97);
					Debug.LogError(str);
				}else if(!complete){
					complete = true;
					assetBundle = www.assetBundle;
					objs = assetBundle.LoadAll();
					objnames= new string[objs.Length];
					for(var i=0;i<objs.Length;i++){
						UnityEngine.GameObject object1 = objs[i] as GameObject;
						if(object1 != null){
							objnames[i]=object1.name;
							StageWithLightmap bundle = object1.GetComponent<StageWithLightmap>();
						}
					}
				}
				// Clearing www makes this finished request run through this block only once.
				www=null;
			}else{
				// An error seen while isDone is false is reported here; an error on a finished
				// request is reported above.
				if(www.error!=null){
					string str = "asset bundle loading error: " + www.error;
					NetLogger.AppLog(str, "AssetBundleLoader", 97);
					Debug.LogError(str);
					// Clears the request so later frames stop polling it after the error.
					www=null;
				}
			}
		}
	}
}
