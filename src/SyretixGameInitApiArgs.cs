using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥²¡¼¥à¹¹¿·¾ðÊó½é´ü²½api
/// </summary>
[Serializable]
public class SyretixGameInitApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ,µ,µ¶ä³Ú°ì
    /// </summary>
    public SyretixGameInitApiArgs()
    {
    }
}
