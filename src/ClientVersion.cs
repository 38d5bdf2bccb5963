/*
 * Reports the client version. IsValidClientVersion logs it with the required version at error
 * level and returns true whatever gameInitVer is.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class ClientVersion
{
    public ClientVersion()
    {
    }
    
    [NonSerialized]
    public static string VERSION = "1.0.2";
    
    public static bool IsValidClientVersion(int gameInitVer)
    {
        string str_ = new StringBuilder("ClientVersion=").Append(ClientVersion.VERSION).Append(" required version=").Append(gameInitVer).ToString().ToString();
        NetLogger.AppLog(str_, "ClientVersion", 5);
        UnityEngine.Debug.LogError(str_);
        return true;
    }
}
