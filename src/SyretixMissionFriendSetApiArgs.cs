using System;

using MobageUnity;
using LitJson;

/// <summary>
/// £Í£Á£Ó£Û£É£Ï£Î£Ç¥Õ¥ì¥ó¥É£É£ÄßèÀßÄêÍÑ
/// </summary>
[Serializable]
public class SyretixMissionFriendSetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥Õ¥ì¥ó¥É£É£Ä
	/// </summary>
	public int friend1;
	
	/// <summary>
	/// ¥Õ¥ì¥ó¥É£É£Ä
	/// </summary>
	public int friend2;

	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixMissionFriendSetApiArgs()
	{
		// Both friend slots start at 0. A slot that is never set is sent as 0.
		this.friend1 = 0;
		this.friend2 = 0;
	}

	/// <summary>
	/// JSON¤Ø½ñ¤­½Ð¤¹
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// friend1 is always written before friend2, and both are always present.
		writer.WritePropertyName("friend1");
		writer.Write(friend1);

		writer.WritePropertyName("friend2");
		writer.Write(friend2);
	}
}
