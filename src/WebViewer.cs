/*
 * Keeps a URL on a Unity component and opens it with the system's URL handler only when running
 * inside the editor.
 */
using UnityEngine;

public class WebViewer : MonoBehaviour {
    public string mUrl;

    public string url {
        get {
            return mUrl;
        }
        set {
            // Null or an unchanged value is ignored, so setting null keeps the previous URL.
            if (value != null && mUrl != value) {
                mUrl = value;
            }
        }
    }

    public void open(string url_) {
        url = url_;
        if (Application.isEditor) {
            Application.OpenURL(url);
        }
    }
}
