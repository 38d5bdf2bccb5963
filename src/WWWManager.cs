/*
 * Keeps one WWWManager component on a root object that survives scene loads; Instance finds or
 * creates it on demand and caches it in a static field.
 */
using System;
using UnityEngine;


[Serializable]
public class WWWManager : NMHBehaviour
{
		protected GameObject mobageCallback;

		public bool useStub;
		
		[NonSerialized]
		protected static string OBJNAME = "__WWWManager__";
		[NonSerialized]
		private static WWWManager __instance;

		public void Awake() {
			// WWWManager has its own mobageCallback
			mobageCallback = Mbga.getMobageCallbackObject();
		}
		
        public void Update()
        {
        }

        /// <summary>
        /// Reports whether it exists without creating anything.
        /// </summary>
        public static bool Exist()
        {
            if (__instance != null)
                return true;
            return (GameObject.Find("/" + OBJNAME) != null);
        }

        /// <summary>
        /// Checks the cache, then a root-level object with the fixed name, and creates that object
        /// if it is missing; SetComponent reuses a WWWManager already on it rather than adding a
        /// second.
        /// </summary>
        public static WWWManager Instance()
        {
                if (__instance == null) {
                        GameObject go = GameObject.Find("/" + OBJNAME);
                        if (go == null) {
                                // これは必ず他のスクリプトよりも一番最初に初期化される
                                go = new GameObject(OBJNAME);
                                GameObject.DontDestroyOnLoad(go);
                        }
                        __instance = ExtensionModule.SetComponent<WWWManager>(go);
                }
                if (__instance == null)
                        throw new Boo.Lang.Runtime.AssertionFailedException("__instance != null");
                return __instance;
        }


}
