using System;

public static class NMHUtil {
	/// <summary>
	/// Adds a "/" to the end unless there is one, so a file name can follow: "a" gives "a/", "a/"
	/// stays.
	/// </summary>
	public static string urlAppendSlahIfNeed(string url) {
		return url.EndsWith("/") ? url : url + "/";
	}
}
