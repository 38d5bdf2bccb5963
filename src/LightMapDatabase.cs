/*
 * Keeps a list of lightmap texture pairs, each tagged with the behaviour that pushed it, and
 * writes the newest one into Unity's global LightmapSettings. Instance() returns a cached
 * component, or finds or instantiates a root object with the prefab name and keeps it across scene
 * loads. push applies a set at once and appends it. pop removes one owner's entry and reapplies
 * whatever entry is then last. Awake seeds the list with an empty set owned by the database
 * itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LightMapDatabase : NMHBehaviour
{
    [System.Serializable]
    public class TexSet
    {
        public Texture2D far;
        public Texture2D near;    
    }
    
    [System.Serializable]
    public class StackData
    {
        public TexSet       texSet;
        public MonoBehaviour originator;

        public StackData(TexSet tset, MonoBehaviour orig)
        {
            texSet     = tset;
            originator = orig;
        }
        
        /// <summary>
        /// Replaces the whole global lightmap array with a single element, so any other indices are
        /// dropped. Null textures are applied as they are, unlike the private setLightMap below.
        /// </summary>
        public LightmapData setLightMap()
        {
            LightmapData lmd   = new LightmapData();
            lmd.lightmapFar    = texSet.far;
            lmd.lightmapNear   = texSet.near;
            LightmapSettings.lightmaps = new LightmapData[1]{lmd};
            return lmd;
        }
    }
    
    public bool テスト;

    public bool debug
    {
        get{ return テスト; }
        set{ テスト = value;}
    }

    /// <summary>
    /// Mirrors stack.Count after every push and pop.
    /// </summary>
    public int スタック長;

    public int stackDepth
    {
        get{ return スタック長; }
        set{ スタック長 = value;}
    }
    
    Stack<LightmapData[]> lightmapStack = new Stack<LightmapData[]>();
    List<StackData>       stack = new List<StackData>();
    int                   debugIndex = -1;

    [System.NonSerialized]
    static private LightMapDatabase _instance;
    
    [System.NonSerialized]
    static private string PREFAB_NAME  = "LightMapDatabase";
    
    static public LightMapDatabase Instance ()
    {
        if (_instance) return _instance;
        // A leading slash makes Find match only root-level objects.
        GameObject go = GameObject.Find("/" + PREFAB_NAME);
        if (go == null)
        {
            go = instantiateResource(PREFAB_NAME);
            go.name = PREFAB_NAME;
            if (go == null ) throw new System.Exception("LightMapDatabase: no light map prefab " + PREFAB_NAME);
            DontDestroyOnLoad(go);
        }
        _instance = go.GetComponent<LightMapDatabase>();
        if (_instance == null) throw new Boo.Lang.Runtime.AssertionFailedException("_instance != null");
        return _instance;
    }
    
    public void push(TexSet texSet, MonoBehaviour orig)
    {
        StackData sd = new StackData(texSet, orig);

        sd.setLightMap();       // 有効化
        stack.Add(sd);
        stackDepth = stack.Count;
    }
    
    /// <summary>
    /// Scans from the oldest entry and removes only the first one owned by orig; if orig owns none,
    /// nothing changes. The last entry is reapplied even when the removed one was not on top: with
    /// entries [A, B, C], pop(A) leaves [B, C] and reapplies C.
    /// </summary>
    public void pop(MonoBehaviour orig)
    {
        int i, n = stack.Count;
        for(i = 0; i < n; ++i)
        {
            StackData sd = stack[i];
            if(sd.originator == orig)
            {
                stack.RemoveAt(i);
                stackDepth = stack.Count;

				// 当初の実装では、pop() する = 下位のセーブポイントを無視して、上位のセーブオブジェクトが無効になるように解放していた。
				// しかし、下位の復帰忘れで、結果的に不具合が発生っしてしまう状態になってしまう為、動的に復帰させるように修正した
                if(stack.Count >= 1)   // 再有効化
                {
                    StackData sd2 = stack[stack.Count - 1];
                    sd2.setLightMap();
                }
                // Stops here because the list was just shortened, so n no longer matches it.
                break;
            }
        }
    }

    LightmapData setLightMap(TexSet ts)
    {
        // Leaves the global lightmaps untouched and returns null when both textures are null.
        if(ts.far != null || ts.near != null)
        {
            LightmapData lmd   = new LightmapData();
            lmd.lightmapFar    = ts.far;
            lmd.lightmapNear   = ts.near;
            LightmapSettings.lightmaps = new LightmapData[1]{lmd};
            return lmd;
        }
        return null;
	}
	
	public void Awake()
	{
        debug = false;
        // The base entry holds two null textures, so Awake sets the global lightmaps to a single
        // empty entry.
        push(new TexSet(), this);
	}
}
