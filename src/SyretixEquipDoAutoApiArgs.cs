/*
 * Request arguments carrying one list of position numbers, written as a JSON array under
 * position_list.
 */
using System;
using System.Collections.Generic;

using MobageUnity;
using LitJson;

/// <summary>
/// GAME_004_03 / SURVIVAL ¼«¸ú³Æ¼ê¶ñÁõÈ÷¹ß API
/// </summary>
[Serializable]
public class SyretixEquipDoAutoApiArgs : SyretixApiArguments
{
	/// <summary>
	/// °ÌÃÖ¹á¹æ
	/// </summary>
	public List<int> position_list;

	public SyretixEquipDoAutoApiArgs()
	{
		// The list starts empty, so an untouched instance writes "position_list": [].
		this.position_list = new List<int>();
	}
	
	/// <summary>
	/// JSONÍÑ¥á¥½¥Ã¥É
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("position_list");
		writer.WriteArrayStart();
		// List order is kept, and duplicates are written as they are.
		foreach(int tmp in this.position_list)
		{
			writer.Write(tmp);
		}
		writer.WriteArrayEnd();
	}
}
