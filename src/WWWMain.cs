/*
 * Starts two downloads at once and logs their progress every frame until both finish, then logs
 * each one's error, or its text and byte length. WWWContext wraps a WWW so that a null request
 * counts as finished, with no error and full progress. WWWManager creates every request at the
 * shared defaultPriority.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class WWWMain : MonoBehaviour
{
	private string url = Url.BASE_URI + "/~devuser/test"; // the game server, as its API
	private string url2 = Url.BASE_URI + "/~devuser/test2";
 
	[System.Serializable]
	public class WWWContext{
		private WWW www_;
		public WWW www { get { return www_; } set { www_ = value; } }
		/// <summary>
		/// With no request, isDone is true, error is null and progress is 1.0.
		/// </summary>
		public bool isDone { get { return (www_ == null) || www_.isDone; } }
		public string error { get { return (www_ == null) ? null : www_.error; } }
		public double progress { get { return (www_ == null) ? 1.0 : www_.progress; } }
	}

	[System.Serializable]
	public class WWWManager{
		[System.NonSerialized]
		static public ThreadPriority defaultPriority = ThreadPriority.Low;
		static public WWWContext OpenURL(string url){
			var www = new WWW(url);
			www.threadPriority = defaultPriority;
			var obj = new WWWContext();
			obj.www = www;
			return obj;
		}
	}

	/// <summary>
	/// Debug Method
	/// </summary>
	/// <param name="msg">Message.</param>
	public void debugReport(object msg){
		Debug.Log(msg);
	}

	// Use this for initialization
	public void Start () {
		StartCoroutine(MainProg());
	}

	public IEnumerator MainProg(){
		debugReport("MainProg");
		var ctx = WWWManager.OpenURL(this.url);
		var ctx2 = WWWManager.OpenURL(this.url2);
		while(true){
			if(!ctx.isDone)
				debugReport("www download " + (100.0f * ctx.progress) + "%");
			if(!ctx2.isDone)
				debugReport("www2 download " + (100.0f * ctx2.progress) + "%");
			// The loop ends only when both are done, so the two waits below then return
			// immediately.
			if (ctx.isDone && ctx2.isDone) {
				break;
			}
			yield return null;
		}
		while (!ctx.isDone)
            yield return null;
		while (!ctx2.isDone)
            yield return null;
		// An empty error string counts as success here, just as null does.
		if(!string.IsNullOrEmpty(ctx.error))
			debugReport("www error:" + ctx.error);
		else if (ctx.www.isDone){
			debugReport("www done:" + ctx.www.text);
			debugReport("www size:" + ctx.www.bytes.Length);
		}
		if(!string.IsNullOrEmpty(ctx2.error))
			debugReport("www2 error:" + ctx2.error);
		else
		if(ctx2.isDone) {
			debugReport("www2 done:" + ctx2.www.text);
			debugReport("www2 size:" + ctx2.www.bytes.Length);
		}
		debugReport("End");
	}


	public IEnumerator DownloadSub(object uri){
		return null;
	}


	// Use this for initialization
	public void Awake () {
	}
}
