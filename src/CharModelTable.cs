/*
 * Maps each character slot to a resource folder and a list of part-model names, and builds a
 * character by instantiating one part per slot under a new root GameObject. The slot enum fixes
 * the order of the parallel arrays that BasePaths and DataNames return, so (int)slot indexes both.
 * The name lookups turn a model name into a slot and an index, and ResourcePath joins folder and
 * name. CreateChar instantiates every selected part and keeps the root in rootobj until
 * DestroyChar destroys it or ForgetObj releases it. Load fetches a table from a resource prefab.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Text;
using UnityEngine;
using CompilerGenerated;

[Serializable]
public class CharModelTable : NMHBehaviour
{
    /// <summary>
    /// The order here must match the order of BasePaths and DataNames, since both are indexed by
    /// (int)slot. NUM is the slot count (9) and sizes selects.
    /// </summary>
    [Serializable]
    public enum CharacterSlot
    {
        GLASSES,
        JACKET,
        PANTS,
        SHIRT,
        BODY,
        FACE,
        HAIR,
        SHOES,
        OTHER,
        NUM
    }

    /// <summary>
    /// Each xxxBase is a resource folder, and the matching array lists part names inside it.
    /// ResourcePath and CreateChar join them as folder + "/" + name.
    /// </summary>
    public string glassesBase = string.Empty;
    public string[] glasses = new string[0];
    public string jacketsBase = string.Empty;
    public string[] jackets = new string[0];
    public string pantsBase = string.Empty;
    public string[] pants = new string[0];
    public string shirtsBase = string.Empty;
    public string[] shirts = new string[0];
    public string bodiesBase = string.Empty;
    public string[] bodies = new string[0];
    public string facesBase = string.Empty;
    public string[] faces = new string[0];
    public string hairsBase = string.Empty;
    public string[] hairs = new string[0];
    public string shoesBase = string.Empty;
    public string[] shoes = new string[0];
    public string othersBase = string.Empty;
    public string[] others = new string[0];
    
    /// <summary>
    /// Three palettes of ten colors each, all white by default. They are read through FaceColor,
    /// HairColor and EyeColor and grouped by ColorTable.
    /// </summary>
    public UnityEngine.Color[] 顔または肌色 = new UnityEngine.Color[]
    {
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1)
    };
    public UnityEngine.Color[] 髪色 = new UnityEngine.Color[]
    {
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1)
    };
    public UnityEngine.Color[] 眼色 = new UnityEngine.Color[]
    {
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1),
        new UnityEngine.Color(1, 1, 1, 1)
    };

    /// <summary>
    /// Root of the character built by the last CreateChar. It is null before the first build and
    /// after DestroyChar or ForgetObj.
    /// </summary>
    protected GameObject rootobj = null;
    /// <summary>
    /// One selected part index per slot, all 0 at start. The parameterless CreateChar therefore
    /// builds the first model of every slot until callers write into the array returned by Selects.
    /// </summary>
    protected int[] selects = new int[(int)CharacterSlot.NUM];
    
    /// <summary>
    /// Returns a new outer array on each call, but its three entries are the live palette arrays,
    /// so writing a color through it changes this component's data.
    /// </summary>
    public UnityEngine.Color[][] ColorTable
    {
        get
        {
            CharModelTable self_ = (CharModelTable)this;
            UnityEngine.Color[][] slR_ = new UnityEngine.Color[][] {
                self_.FaceColor,
                self_.HairColor,
                self_.EyeColor
            };
            return slR_;
        }
    }
    
    /// <summary>
    /// Returns the array itself, not a copy, so writes through it choose the parts that the
    /// parameterless CreateChar builds.
    /// </summary>
    public int[] Selects
    {
        get
        {
            return selects;
        }
    }
    
    public GameObject RootObj
    {
        get
        {
            return rootobj;
        }
    }
    
    /// <summary>
    /// Returns a new array on each call, in CharacterSlot order; for example, index 6 (HAIR) is
    /// hairsBase.
    /// </summary>
    public string[] BasePaths
    {
        get
        {
            return new string[] {
                glassesBase,
                jacketsBase,
                pantsBase,
                shirtsBase,
                bodiesBase,
                facesBase,
                hairsBase,
                shoesBase,
                othersBase
            };
        }
    }
    
    /// <summary>
    /// Returns a new outer array on each call, in CharacterSlot order. The inner arrays are the
    /// fields themselves.
    /// </summary>
    public string[][] DataNames
    {
        get
        {
            return new string[][] {
                glasses,
                jackets,
                pants,
                shirts,
                bodies,
                faces,
                hairs,
                shoes,
                others
            };
        }
    }
    
    /// <summary>
    /// Finds a model's index within one slot by comparing lowercased names and returns the first
    /// match; for example, "Hat01" matches an entry "hat01". Throws when nothing matches, with the
    /// lowercased name in the message. _mdlname and every entry must be non-null, since both are
    /// lowercased.
    /// </summary>
    public int modelNameToModelID(CharacterSlot slot, string _mdlname)
    {
        CharModelTable self_ = (CharModelTable)this;
        string mdlname = _mdlname.ToLower();
        {
            string[][] tmp0_ = self_.DataNames;
            System.Array tmp1_ = (System.Array)(tmp0_);
            int tmp2_ = RuntimeServices.NormalizeArrayIndex(tmp1_, (int)(slot));
            string[] names = (string[])(tmp0_[tmp2_]);
            int _ = 0;
            string name = (string)(null);
            // Pairs each position 0..Length-1 with the name at that position, so _ holds the index
            // of the name being compared.
            Builtins.ZipEnumerator enumerator0 = Builtins.zip(new object[] {
                            Builtins.range(((System.Array)(names)).Length),
                            names
                        });
            try
            {
                while (enumerator0.MoveNext())
                {
                    object iter0 = (object)(enumerator0.Current);
                    object[] tmp3_ = (object[])(RuntimeServices.Coerce(iter0, typeof(object[])));
                    _ = (int)(RuntimeServices.UnboxInt32(tmp3_[0]));
                    name = (string)(RuntimeServices.Coerce(tmp3_[1], typeof(string)));
                    if (name.ToLower() == mdlname)
                    {
                        return _;
                    }
                }
            }
            finally
            {
                if (enumerator0 is IDisposable) ((IDisposable)enumerator0).Dispose();
            }
        }
        throw new Exception(new StringBuilder("no part-model '").Append(mdlname).Append("' in '").Append(((UnityEngine.Object)this).name).Append("' ").ToString());
    }
    
    /// <summary>
    /// Searches the slots in enum order and returns {slot, index} for the first case-insensitive
    /// match. A name listed under both bodies and faces therefore resolves to {4, its index in
    /// bodies}. Throws if no slot holds the name.
    /// </summary>
    public int[] modelNameToSlotIDAndModelID(string _mdlname)
    {
        CharModelTable self_ = (CharModelTable)this;
        string mdlname = _mdlname.ToLower();
        int max = (int)((int)CharacterSlot.NUM);
        if (max < 0) throw new ArgumentOutOfRangeException("max");
        for (int i = 0; i < max; i++)
        {
            string[][] tmp4_ = self_.DataNames;
            System.Array tmp5_ = (System.Array)(tmp4_);
            int tmp6_ = RuntimeServices.NormalizeArrayIndex(tmp5_, i);
            string[] names = (string[])(tmp4_[tmp6_]);
            int _ = 0;
            string name = (string)(null);
            Builtins.ZipEnumerator enumerator1 = Builtins.zip(new object[] {
                            Builtins.range(((System.Array)(names)).Length),
                            names
                        });
            try
            {
                while (enumerator1.MoveNext())
                {
                    object iter1 = (object)(enumerator1.Current);
                    object[] tmp7_ = (object[])(RuntimeServices.Coerce(iter1, typeof(object[])));
                    _ = (int)(RuntimeServices.UnboxInt32(tmp7_[0]));
                    name = (string)(RuntimeServices.Coerce(tmp7_[1], typeof(string)));
                    if (name.ToLower() == mdlname)
                    {
                        return new int[] {
                            i,
                            _
                        };
                    }
                }
            }
            finally
            {
                if (enumerator1 is IDisposable) ((IDisposable)enumerator1).Dispose();
            }
        }
        throw new Exception(new StringBuilder("unknown modelname '").Append(mdlname).Append("' in ").Append(((UnityEngine.Object)this).name).ToString());
    }
    
    /// <summary>
    /// Builds the character from the current selects through CreateChar(int[]).
    /// </summary>
    public GameObject CreateChar()
    {
        CharModelTable self_ = (CharModelTable)this;
        return self_.CreateChar((int[])(selects));
    }
    
    /// <summary>
    /// Destroys the current root, together with every part parented under it, and clears rootobj.
    /// Does nothing when no character exists.
    /// </summary>
    public void DestroyChar()
    {
        CharModelTable self_ = (CharModelTable)this;
        if (((UnityEngine.Object)(self_.rootobj)) != null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)(self_.rootobj));
            self_.rootobj = (GameObject)null;
        }
    }
    
    /// <summary>
    /// Drops the reference without destroying the object, so the next CreateChar or DestroyChar
    /// leaves that character in the scene. From then on the caller owns it.
    /// </summary>
    public void ForgetObj()
    {
        CharModelTable self_ = (CharModelTable)this;
        self_.rootobj = (GameObject)null;
    }
    
    /// <summary>
    /// Returns folder + "/" + name for one part; for example, hairsBase "Chars/Hair" with hairs[2]
    /// "h02" gives "Chars/Hair/h02". An index outside the slot's list is logged as an error and
    /// replaced by 0, so the first model is used. A slot outside 0..NUM-1 is logged and yields
    /// null.
    /// </summary>
    public string ResourcePath(CharacterSlot slot, int idx)
    {
        CharModelTable self_ = (CharModelTable)this;
        if (((int)(slot)) >= 0 && ((int)(slot)) < (int)(CharacterSlot.NUM))
        {
            {
                string[] tmp8_ = self_.BasePaths;
                System.Array tmp9_ = (System.Array)(tmp8_);
                int tmp10_ = RuntimeServices.NormalizeArrayIndex(tmp9_, (int)(slot));
                string bpath = (string)(tmp8_[tmp10_]);
                {
                    string[][] tmp11_ = self_.DataNames;
                    System.Array tmp12_ = (System.Array)(tmp11_);
                    int tmp13_ = RuntimeServices.NormalizeArrayIndex(tmp12_, (int)(slot));
                    string[] datanames = (string[])(tmp11_[tmp13_]);
                    if (idx < 0 || idx >= ((System.Array)(datanames)).Length)
                    {
                        string errstr = new StringBuilder("CharModelTable: invalid index:").Append(idx).Append(" for slot ").Append(slot).ToString().ToString();
                        NetLogger.AppLog(errstr, "CharModelTable", 157);
                        UnityEngine.Debug.LogError((string.Empty + errstr));
                        idx = 0;
                    }
                    {
                        string[] tmp14_ = datanames;
                        System.Array tmp15_ = (System.Array)(tmp14_);
                        int tmp16_ = RuntimeServices.NormalizeArrayIndex(tmp15_, idx);
                        string resourcePath_ = (string)(bpath + "/" + tmp14_[tmp16_]);
                        return resourcePath_;
                    }
                }
            }
        }
        else
        {
            string errstr = new StringBuilder("CharModelTable: invalid slot:").Append(slot).ToString().ToString();
            NetLogger.AppLog(errstr, "CharModelTable", 152);
            UnityEngine.Debug.LogError(errstr);
        }
        return null;
    }
    
    /// <summary>
    /// Instantiates one part on its own, not parented under rootobj, so DestroyChar does not remove
    /// it.
    /// </summary>
    public GameObject InstantiateModel(CharacterSlot slot, int idx)
    {
        CharModelTable self_ = (CharModelTable)this;
        string res = (string)(self_.ResourcePath(slot, idx));
        return NMHBehaviour.instantiateResource(res, "3D");
    }
    
    /// <summary>
    /// Replaces any existing character: destroys the old root, makes an empty GameObject as the new
    /// root and parents one instantiated part per slot under it. A null ids means all zeros, which
    /// is the first model of every slot. Unlike ResourcePath, an index outside a slot's list skips
    /// that slot silently; for example, -1 for GLASSES builds the character without glasses. A part
    /// whose instantiation returns null is also skipped.
    /// </summary>
    public GameObject CreateChar(int[] ids)
    {
        CharModelTable self_ = (CharModelTable)this;
        self_.DestroyChar();
        object bpaths = (object)self_.BasePaths;
        if (ids == null)
        {
            ids = (int[])(new int[((System.Array)bpaths).Length]);
        }
        GameObject obj = new GameObject();
        // Walks folders, name lists and ids together by position, so ids[k] selects within slot k.
        foreach (object iter in Builtins.zip(new object[] {
                    bpaths,
                    self_.DataNames,
                    ids
                }))
        {
            object[] tmp17_ = (object[])(RuntimeServices.Coerce(iter, typeof(object[])));
            object bpath = (object)(tmp17_[0]);
            string[] datanames = (string[])(RuntimeServices.Coerce(tmp17_[1], typeof(string[])));
            int idx = (int)(RuntimeServices.UnboxInt32(tmp17_[2]));
            object m = (object)(null);
            if (idx >= 0 && idx < ((System.Array)(datanames)).Length)
            {
                object resource = (object)(string.Empty + bpath + "/" + datanames[idx]);
                m = (object)(NMHBehaviour.instantiateResource((string)resource, "3D"));
            }
            if (((UnityEngine.Object)m) != null)
            {
                ((GameObject)(RuntimeServices.Coerce(m, typeof(GameObject)))).transform.parent = obj.transform;
            }
        }
        // The root is tracked even when no part was created, so DestroyChar still removes the
        // empty object.
        self_.rootobj = (GameObject)obj;
        return self_.rootobj;
    }
    
    public void Start()
    {
    }
    
    /// <summary>
    /// Loads the resource at path as a GameObject and returns its CharModelTable component. Throws
    /// when the resource is missing or has no such component.
    /// </summary>
    public static CharModelTable Load(string path)
    {
        GameObject loadedObj = (GameObject)(NMHBehaviour.loadResource(path));
        if (((UnityEngine.Object)loadedObj) == null)
        {
            throw new Exception(new StringBuilder("cannot load: ").Append(path).Append(" as CharModelTable").ToString());
        }
        CharModelTable comp = (CharModelTable)(loadedObj.GetComponent(typeof(CharModelTable)));
        if (((UnityEngine.Object)comp) == null)
        {
            throw new Exception(new StringBuilder("cannot get CharModelTable: ").Append(path).ToString());
        }
        return comp;
    }
    
    public UnityEngine.Color[] FaceColor
    {
        get
        {
            return 顔または肌色;
        }
    }
    public UnityEngine.Color[] HairColor
    {
        get
        {
            return 髪色;
        }
    }
    public UnityEngine.Color[] EyeColor
    {
        get
        {
            return 眼色;
        }
    }
}
