using System;

using MobageUnity;
using LitJson;

/// <summary>
/// Ìá¬¤¦¤Õ¤¤
/// </summary>
[System.Serializable]
public class SyretixApiAvatarParam
{
	/// <summary>
	/// The fields mirror the int fields of SyretixAvatarObject, minus id. All of them default to 0.
	/// </summary>
	public int sex;
	public int face;
	public int hair;
	public int body;
	public int eye;
	public int job;

	public SyretixApiAvatarParam()
	{
	}
}
