using System;
using System.Collections.Generic;

using MobageUnity;
using LitJson;

/// <summary>
/// £³£á£Õ¡ð£Ô¥µ¥Ð¥¤¥Ð¥ë¥Á¡ü¥à¥Õ¥¡¡¼¤ØÈáÈù¤¹¤ë arguments
/// </summary>
[Serializable]
public class SyretixSurvivalEntryApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥µ¥Ð¥¤¥Ð¥ë¥ï¡¼¥ë¥É¥ì¥Ù¥ë
	/// </summary>
	public int level;

	/// <summary>
	/// Í×»ÙÊ§¥¢¥¤¥Æ¥à¸î¿ô
	/// </summary>
	public List<int> items;

	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixSurvivalEntryApiArgs()
	{
		// items starts empty, so an entry request with no items sends an empty array.
		this.items = new List<int>();
	}

	/// <summary>
	/// JSON(LitJson)¤Ë¥ì¥¯¥¨¥¹¥È¥Ñ¥é¥á¡¼¥¿¤ËÂÕ¤¹¤ë
	/// </summary>
	/// <param name="writer"></param>
	protected override void __to_json(JsonWriter writer)
	{
		// level is written first, then items as a flat int array in list order.
		writer.WritePropertyName("level");
		writer.Write(level);

		writer.WritePropertyName("items");
		writer.WriteArrayStart();
		foreach(int tmp in this.items)
		{
			writer.Write(tmp);
		}
		writer.WriteArrayEnd();
	}
}
