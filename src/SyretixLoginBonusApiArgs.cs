using System;
using MobageUnity;
using LitJson;

/// <summary>
/// ¥í¥°¥¤¥óÊõ½Ñ¼èÆÀ½èÍý
/// </summary>
[Serializable]
public class SyretixLoginBonusApiArgs : SyretixApiArguments
{
    /// <summary>
    /// º¸±¦¤ÇÊüÃÖÄÌÃÎ¥Ð¥Ê¡¼¤òÆÃÄêÌ¿Îá²ÄÇ½¤Ë¤¹¤ë¤è¤¦¤Ë¤¹¤ì¤Ð£Ó£°£å
    /// </summary>
    public SyretixLoginBonusApiArgs()
    {
    }
}
