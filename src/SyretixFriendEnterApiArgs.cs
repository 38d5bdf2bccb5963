/*
 * Request arguments with no fields and no JSON override of their own.
 */
using System;
using MobageUnity;
using LitJson;

/// <summary>
/// ²È¶°¤Î¥æ¥Ë¥ó¥É¥ë ¥Á¥ã¥Ã¥È¥Ü¥Ã¥¯¥¹»ÏÆ°
/// </summary>
[Serializable]
public class SyretixFriendEnterApiArgs : SyretixApiArguments
{
	public SyretixFriendEnterApiArgs()
	{
	}	
}
