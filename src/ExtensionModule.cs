/*
 * Gathers extension helpers for scene objects and their transforms, UI widgets and sprites,
 * strings and lists. Lookups come in pairs: one form throws with a message naming what was
 * missing, and the other returns null. The component finders are built on top of the name finders.
 * The local position, scale and rotation setters do nothing for a null object, while the plain
 * getters and SetPosition use it directly, and the text helpers cut strings into lines or prefixes
 * by a per-line limit.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class ExtensionModule
{
        /// <summary>
        /// Both arguments are checked before anything moves; assigning transform.parent keeps the
        /// child's world position.
        /// </summary>
        [Boo.Lang.Extension]static public void SetParent(this GameObject child, GameObject parent)
        {
                if (child==null) {
                        throw new System.Exception("SetParent( child=null )");
                }
                if (parent==null) {
                        throw new System.Exception("SetParent( parent=null )");
                }
		        child.transform.parent = parent.transform;
        }

        /// <summary>
        /// Same effect as SetParent, written from the parent's side.
        /// </summary>
        [Boo.Lang.Extension]static public void AddChild(this GameObject parent, GameObject child)
        {
                if (child==null) {
                        throw new System.Exception("AddChild( child=null )");
                }
                if (parent==null) {
                        throw new System.Exception("AddChild( parent=null )");
                }
                child.transform.parent = parent.transform;
        }



        /// <summary>
        /// Returns null both for a null object and for a root object with no parent.
        /// </summary>
        [Boo.Lang.Extension]static public GameObject GetParent(this GameObject obj)
        {
                if (obj!=null && obj.transform.parent!=null)
                        return obj.transform.parent.gameObject;
                return null;
        }

        /// <summary>
        /// Because this is an iterator, the null check runs only when enumeration starts, not at
        /// the call; only direct children are yielded, in transform order.
        /// </summary>
        [Boo.Lang.Extension]static public IEnumerable<GameObject> Children(this GameObject parent)
        {
                if (parent==null) {
                        throw new System.Exception("Children( parent=null )");
                }
                Transform tr = parent.transform;
                for (int i = 0, max = tr.GetChildCount(); i < max; i++) {
                        yield return tr.GetChild(i).gameObject;
                }
        }

        /// <summary>
        /// Searches direct children only and returns the first whose name equals n exactly;
        /// grandchildren are not searched, which FindInDescendants does instead.
        /// </summary>
        [Boo.Lang.Extension]
        static public GameObject FindByName(this GameObject o, string n)
        {
                if (o==null) throw new System.Exception("null is passed to FindByName");
                Transform tr = o.transform;
                for (int i=0, max=tr.GetChildCount(); i<max; i++) {
                        Transform childTr = tr.GetChild(i);
                        if (childTr.name==n) 
                                return childTr.gameObject;
                }
                // Reached when no child matches, including when o has no children.
                throw new System.Exception("no '"+n+"' object under '"+o.name+"'");
        }
        
        /// <summary>
        /// Throws either from FindByName when the child is missing or here when the child has no T.
        /// </summary>
        [Boo.Lang.Extension]
        static public T FindComponentByObjName<T>(this GameObject o, string objname) where T : Component
        {
            GameObject child = FindByName(o, objname);
            T com = child.GetComponent<T>();
            if (com == null)
                throw new System.Exception("no specified component in '"+objname+"'");
            return com;
        }

        /// <summary>
        /// Like FindComponentByObjName, but a missing child or component gives null, as the
        /// callers check.
        /// </summary>
        [Boo.Lang.Extension]
        static public T FindComponentByName<T>(this GameObject o, string objname) where T : Component
        {
            GameObject child = FindByNameNoErr(o, objname);
            return child != null ? child.GetComponent<T>() : null;
        }

        /// <summary>
        /// Same search as FindByName, with null in place of both exceptions.
        /// </summary>
        [Boo.Lang.Extension]static public GameObject FindByNameNoErr(this GameObject o, string n)
        {
                if (o==null)
                        return null;
                Transform tr = o.transform;
                for (int i=0, max=tr.GetChildCount(); i<max; i++) {
                        Transform childTr = tr.GetChild(i);
                        if (childTr.name==n) 
                                return childTr.gameObject;
                }
                return null;
        }
        
        [Boo.Lang.Extension]
        static public T FindComponent<T>(this GameObject obj) where T:Component
        {
            T com = obj.GetComponent<T>();
            if (com == null)
                throw new System.Exception("no component:"+typeof(T));
            return com;
        }


        /// <summary>
        /// Uses the screen height in automatic mode and manualHeight otherwise, never less than 2;
        /// for example a manualHeight of 0 gives 2.
        /// </summary>
        [Boo.Lang.Extension]
        static public int Height(this UIRoot o)
        {
                return Mathf.Max(2, o.automatic ? Screen.height : o.manualHeight);
        }

        [Boo.Lang.Extension]
        static public void SetLocalPosition(this GameObject o, float x, float y, float z)
        {
                if (o!=null)
                        o.transform.localPosition = new Vector3(x, y, z);
        }
        [Boo.Lang.Extension]
        static public void SetLocalPosition(this GameObject o, Vector3 pos)
        {
                if (o!=null)
                        o.transform.localPosition = pos;
        }
        [Boo.Lang.Extension]
        static public void SetLocalScale(this GameObject o, Vector3 pos)
        {
                if (o!=null)
                        o.transform.localScale = pos;
        }
        [Boo.Lang.Extension]
        static public void SetLocalScale(this GameObject o, float x, float y, float z)
        {
                if (o!=null)
                        o.transform.localScale = new Vector3(x, y, z);
        }


        [Boo.Lang.Extension]
        static public void SetLocalRotation(this GameObject o, Quaternion rot)
        {
                if (o!=null)
                        o.transform.localRotation = rot;
        }


        /// <summary>
        /// These getters and both SetPosition overloads have no null check, unlike the local
        /// setters above.
        /// </summary>
        [Boo.Lang.Extension]
        static public Vector3 LocalScale(this GameObject o)
        {
                return o.transform.localScale;
        }

        [Boo.Lang.Extension]
        static public Vector3 LocalPosition(this GameObject o)
        {
                return o.transform.localPosition;
        }

        [Boo.Lang.Extension]
        static public Vector3 Position(this GameObject o)
        {
                return o.transform.position;
        }


        [Boo.Lang.Extension]
        static public void SetPosition(this GameObject o,Vector3 pos)
        {
                o.transform.position = pos;
        }
        [Boo.Lang.Extension]
        static public void SetPosition(this GameObject o,float x,float y,float z)
        {
                o.transform.position = new Vector3(x, y, z);
        }


        /// <summary>
        /// Reuses an existing T when one is present, so calling it twice adds only one; otherwise
        /// it adds a T and reads it back with GetComponent.
        /// </summary>
        [Boo.Lang.Extension]static public T SetComponent<T>(this GameObject o) where T : Component
        {
                T comp = o.GetComponent<T>();
                if (comp==null) {
                        o.AddComponent<T>();
                        comp = o.GetComponent<T>();
                }
                return comp;
        }

        // object ctype
        [Boo.Lang.Extension]static public Component SetComponent(this GameObject o, System.Type ctype)
        {
                Component comp = o.GetComponent(ctype);
                if (comp==null) {
                        o.AddComponent(ctype);
                        comp = o.GetComponent(ctype);
                }
                return comp;
        }


        /// <summary>
        /// Depth-first and pre-order: each child is compared before its own subtree is searched, so
        /// of two matches the one reached first in that walk wins, even if it is deeper than a
        /// later sibling's match.
        /// </summary>
        [Boo.Lang.Extension]
                static public Transform FindTransformInDescendants(this Transform t, string objname)
        {
                if (t==null)
                        return null;
                int n = t.GetChildCount();
                int i=0, max=n;
                if (max < 0) throw new System.ArgumentOutOfRangeException("max");
                while(i < max) {
                        int r = i;
                        ++i;
                        Transform c = t.GetChild(r);
                        if (c.name==objname)
                                return c;
                        Transform cc = FindTransformInDescendants(c, objname);
                        if (cc!=null)
                                return cc;
                }
                return null;
        }

        /// <summary>
        /// Unlike FindByName, this searches the whole subtree below go, though not go itself, and
        /// gives null when nothing matches.
        /// </summary>
        [Boo.Lang.Extension]
        static public GameObject FindInDescendants(this GameObject go, string objname)
        {
                Transform c = FindTransformInDescendants(go.transform, objname);
                return c!=null ? c.gameObject : null;
        }

        // The component of the first descendant named objname; null if there is none.
        [Boo.Lang.Extension]
        static public T FindComponentInDescendants<T>(this GameObject go, string objname) where T : Component
        {
                GameObject c = FindInDescendants(go, objname);
                return c!=null ? c.GetComponent<T>() : null;
        }


	/// <summary>
	/// Loads the atlas object by resource path, takes its UIAtlas component, and assigns the sprite
	/// name only if the atlas lists it; after the null and empty checks, every failure is logged
	/// and returns without throwing.
	/// </summary>
	[Boo.Lang.Extension]
	static public void SetSpriteImage(this UISprite spr, string atlasPath, string spriteName)
	{
        if (spr==null)
            return;

        if (String.IsNullOrEmpty(atlasPath) || String.IsNullOrEmpty(spriteName)) return;
            
		GameObject atlasObject = NMHBehaviour.loadResource(atlasPath);
		if (atlasObject==null) {
			string s = ("no such a ATLAS named '"+atlasPath+"'").ToString();
			NetLogger.AppLog(s,"extension",182);
			Debug.LogError(s);
			return;
		}
        UIAtlas atlas = atlasObject.GetComponent<UIAtlas>();	
		if (atlas==null) {
			string s = ("no such a ATLAS(Component) named '"+atlasPath+"'").ToString();
			NetLogger.AppLog(s,"extension",186);
			Debug.LogError(s);
			return;
		}


        // The atlas is assigned before the name is looked up, so when the name is absent the
        // sprite keeps its old name on the new atlas.
        spr.atlas = atlas;
        foreach(UIAtlas.Sprite sp in atlas.sprites) {
            if (sp.name==spriteName) {
                spr.spriteName = spriteName;
                return;
            }
        }



        string es = ("no such a sprite name: '"+spriteName+"' in atlas '"+atlasPath+"'").ToString();
		NetLogger.AppLog(es,"extension",199);
		Debug.LogError(es);
		return;
		
		
		
	}

	/// <summary>
	/// A colon at index 0 does not split, so ":name" is set as a plain name; for "UI/Icons:sword"
	/// the path is "UI/Icons" and the name is "sword", and only the first colon splits.
	/// </summary>
	[Boo.Lang.Extension]
	static public void SetSpriteImage(this UISprite spr, string spriteName)
	/* カッコの後ろにコロンが入っているとき
	 * コロンより前に書かれた，アトラスのホストオブジェクト名をリソースパスからアトラスを検索し，
	 * コロンより後に書かれたスプライト名をアトラスから検索する．
	 * となる．
	 */
	{
        if (spr==null)
            return;
        if (String.IsNullOrEmpty(spriteName)) return;
        int colon = spriteName.IndexOf(":");
        if (colon>0) {
            string spriteAtlasPath = spriteName.Substring(0, colon);
            string sname = spriteName.Substring(colon+1);
            SetSpriteImage(spr, spriteAtlasPath, sname);
            return;
        }
        // スプライト名として set. Atlasの方はすでにこの情報になっているはず．
        spr.spriteName = spriteName;
    }


	/// <summary>
	/// Removes at most one quote from each end; a lone quote becomes empty because the second check
	/// sees the already shortened string.
	/// </summary>
	[Boo.Lang.Extension]
	static public string StripQuote(this string s)
	{
		if (s.StartsWith("\""))  s = s.Substring(1);
		if (s.EndsWith("\"")) s = s.Substring(0, s.Length-1);
		return s;
	}
	
	//数値配列のデバッグ用．スラッシュ区切りの数列を返す．配列をそのまま文字列変換すると
	//System.Int32[] なんて出るけど，やっぱり中身の表示がほしいよね．
	[Boo.Lang.Extension]
	static public string ToReadableString<T>(this T[] ids)
	{
		// For {1, 2, 3} the result is "1/2/3/num=3"; a null element adds "<null>" with no slash
		// after it.
		if (System.Object.ReferenceEquals(ids,null)) {
			return "<null>";
		}
		string result = string.Empty;
		foreach (T id in ids)
		{
			result += ((id!=null) ? (id.ToString()+"/") : "<null>");
		}
		result += "num="+ids.Length;
		return result;
	}


    /// <summary>
    /// Keeps the widget's local x and y and replaces only its local z with sz.
    /// </summary>
    [Boo.Lang.Extension]
    static public void ShiftZ(this UIWidget c, float sz)
    {
        if (c == null)
            return;
        c.gameObject.transform.localPosition = new Vector3(c.gameObject.transform.localPosition.x, c.gameObject.transform.localPosition.y, sz);
    }


	
	/// <summary>
	/// Cuts text into lines of lim1line characters, give or take one for punctuation, with every
	/// line ending in a newline, the last included; empty text gives an empty string.
	/// </summary>
	[Boo.Lang.Extension]
	static public string WrapText(this string text, int lim1line)
	{
	   string s= "。、」』］】｝）)]}"; //last char
	   string t= "「『（(【[［{"; //first char
       string accumTxt = string.Empty;
       int st = 0;
       int max = text.Length;	
       while (st<max) {
            int remain = max-st;
            int sz = (remain>lim1line) ? lim1line : remain;
            int end = sz+st;
            /* 最後の文字か2文字が，終了記号だったら1字あとにずらす
             * つまり直前行の最後は「。」まで表示する
             */
            if (max>end && s.IndexOf(text.Substring(end,1))>=0) {
                sz = sz + 1;
            }
            /* 最初の文字が開始記号だったら1字前にずらす
             * なお開始記号がすでに行末だったら何もしない
             */
            if (end>0 && sz>1 && t.IndexOf(text.Substring(end-1,1))>=0) {
                sz = sz - 1;
            }
            string line = text.Substring(st,sz)+"\n";
            accumTxt+= line;
            st+=sz;
       }
	       
	   return accumTxt;
	}

    /* LIM is like 22 and the chars are fit in!
     * */
    [Boo.Lang.Extension]
    static public string WrapTextW(this string text, int lim1line)
    {
        // Every character counts as 2 units, and a newline follows each character that brings the
        // count to lim1line; with 22 each line holds 11 characters, and an odd limit such as 5
        // gives 3.
        string a = string.Empty;
        int sz = 0;
        foreach (char c in text) {
            sz = sz + (('\u0000' <= c && c < (char)256) ? 2 : 2);

            a = a+c;
            if (sz >= lim1line) {
                a = a + ("\n");
                sz = 0;
            }
        }

        return a;
    }


    /// <summary>
    /// Keeps characters until their 2-unit count reaches limit, so a limit of 5 keeps 3 characters
    /// and a limit of 0 or less still keeps the first one.
    /// </summary>
    [Boo.Lang.Extension]
    static public string TrimW(this string text, int limit)
    {
        int sz = 0;
        string res = string.Empty;
        foreach (char c in text) {
            sz = sz + (('\u0000' <= c && c < (char)256) ? 2 : 2);
            res += c;
            if (sz >= limit) {
                return res;
            }
        }
        return res;
    }

    [Boo.Lang.Extension]
    static public void ClearAndTrim<T>(this List<T> c) //remove elem, then give back memory
    {
        if (c == null) return;
        c.Clear(); //clear elem
        c.TrimExcess(); //give back unused or empty memory
    }

    /// <summary>
    /// This overload only clears the list and does not change its capacity.
    /// </summary>
    [Boo.Lang.Extension]
    static public void ClearAndTrim<T>(this Boo.Lang.List<T> c)
    {
        if (c == null) return;
        c.Clear();
    }

    /// <summary>
    /// Splits on the last forward slash only: "a/b/c.png" gives "c.png", a path ending in "/" gives
    /// an empty string, and a path without "/" comes back whole.
    /// </summary>
    [Boo.Lang.Extension]
    static public string FileBasename(this string path)
    {
        int index = path.LastIndexOf("/");
        if (index==-1) {
            return path;
        }
        return path.Substring(index+1);
    }
}
