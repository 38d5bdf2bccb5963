// Stand-ins for Unity's WWW (real HTTP: GET, and POST of a raw body), asset bundles (their assets are missing
// art, blank placeholders), PlayerPrefs (kept in a file under Application.persistentDataPath), the device's
// facts and the loading operations.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's download, asset bundle, preference and device classes: WWW sends its HTTP
	/// request when it is constructed and reads the reply once, on first access; PlayerPrefs keeps
	/// only ints, in a tab-separated file loaded on first use.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<HttpResponseMessage> request;
		readonly string url;
		byte[] body;
		string failure;
		AssetBundle bundle;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			try
			{
				request = postData == null
					? client.GetAsync(url)
					: client.PostAsync(url, new ByteArrayContent(postData));
			}
			catch (Exception e)
			{
				request = Task.FromException<HttpResponseMessage>(e);
			}
			Engine.requests.Add(request);
		}
		/// <summary>
		/// Ignores the version and caches nothing, unlike Unity, which keeps the bundle in its
		/// cache.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public ThreadPriority threadPriority { get; set; }
		public bool isDone { get { return request.IsCompleted; } }
		public float progress { get { return isDone ? 1f : 0f; } }

		void Finish()
		{
			if (body != null || failure != null) return;
			try
			{
				HttpResponseMessage response = request.GetAwaiter().GetResult();
				body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = (e.InnerException ?? e).Message;
				body = new byte[0];
			}
		}
		public string error { get { if (!isDone) return null; Finish(); return failure; } }
		public byte[] bytes { get { Finish(); return body; } }
		public string text { get { Finish(); return System.Text.Encoding.UTF8.GetString(body); } }
		public Texture2D texture { get { Finish(); return new Texture2D { name = url }; } }
		public AssetBundle assetBundle { get { Finish(); return failure == null ? bundle ?? (bundle = new AssetBundle { name = url }) : null; } }
		public void Dispose() { }
	}

	// A downloaded bundle whose assets aren't here: each load is a blank placeholder of the type asked.
	public class AssetBundle : Object
	{
		public Object mainAsset { get { return GameObject.Placeholder(name); } }
		/// <summary>
		/// Answers true for any name, unlike Unity, which checks the bundle's contents.
		/// </summary>
		public bool Contains(string name) { return true; }
		public Object Load(string name, Type type) { return Engine.Placeholder(type, name); }
		public Object[] LoadAll() { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Caching
	{
		public static bool CleanCache() { return true; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, int> Ints
		{
			get
			{
				if (ints != null) return ints;
				ints = new Dictionary<string, int>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.LastIndexOf('\t');
						if (tab > 0) ints[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
					}
				return ints;
			}
		}
		public static bool HasKey(string key) { return Ints.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Ints[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Ints.Select(p => p.Key + "\t" + p.Value));
		}
		internal static void Forget() { ints = null; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11 }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static string deviceModel { get { return "stand-in device"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
		// One id for this machine, as a device keeps one.
		public static string deviceUniqueIdentifier { get { return Environment.MachineName.ToLowerInvariant(); } }
	}
}
