/*
 * Builds the game's web and asset-bundle addresses as static strings, computed once when the class
 * is first initialized from the server host that HOST_NAME reports. The two bundle roots can be
 * replaced later through their setters, and the helper methods hand out the Android root and local
 * folder.
 */
using System;
using UnityEngine;

[Serializable]
public class Url
{
    [NonSerialized]
    protected static string DEV_SERVER = "dev-server.example";

    [NonSerialized]
    protected static string REL_SERVER = "web.example";

    [NonSerialized]
    public static string BASE_URI = "http://" + HOST_NAME;

    [NonSerialized]
    public static string BASE_WEB_SITE = BASE_URI + "/nmh_static/";

    [NonSerialized]
    public static string TOP_URI = BASE_WEB_SITE + "top.html";

    [NonSerialized]
    public static string HELP_URI = BASE_WEB_SITE + "help.html";

    [NonSerialized]
    public static int ASSET_BUNDLE_VERSION = 1;

    // The bundles' host until gameInit gives their roots: the game server of the setting GAME_SERVER,
    // else the bundle server.
    [NonSerialized]
    private static string BUNDLE_HOST = (System.Environment.GetEnvironmentVariable("GAME_SERVER") != null) ? BASE_URI : "http://203.0.113.10";

    [NonSerialized]
    private static string _ASSET_BUNDLE_URL_IOS= BUNDLE_HOST + "/syretix/bundles/ios/";

    [NonSerialized]
    private static string _ASSET_BUNDLE_URL_ANDROID= BUNDLE_HOST + "/syretix/bundles/android/";

    [NonSerialized]
    public static string ASSET_BUNDLE_LOCAL_PATH = "Assets/ResourcesExt/bundles/";

    [NonSerialized]
    public static string ASSET_BUNDLE_SOURCE_DIR = "Assets/ResourcesExt/All";

    public static string HOST_NAME
    {
        get
        {
            // The server's host:port comes from the setting GAME_SERVER; without it, the editor gets
            // the development server and every other run the release server.
            return System.Environment.GetEnvironmentVariable("GAME_SERVER") ?? ((!Application.isEditor) ? REL_SERVER : DEV_SERVER);
        }
    }

    public static string ASSET_BUNDLE_URL_IOS
    {
        get
        {
            return _ASSET_BUNDLE_URL_IOS;
        }
        set
        {
            _ASSET_BUNDLE_URL_IOS = value;
        }
    }

    public static string ASSET_BUNDLE_URL_ANDROID
    {
        get
        {
            return _ASSET_BUNDLE_URL_ANDROID;
        }
        set
        {
            _ASSET_BUNDLE_URL_ANDROID = value;
        }
    }

    /// <summary>
    /// Gives the Android root, including any value assigned through its setter.
    /// </summary>
    public static string AssetBundleBaseURL()
    {
        return ASSET_BUNDLE_URL_ANDROID;
    }

    /// <summary>
    /// Yields Assets/ResourcesExt/bundles/android/.
    /// </summary>
    public static string AssetBundleLocalPath()
    {
        return ASSET_BUNDLE_LOCAL_PATH + "android/";
    }
}
