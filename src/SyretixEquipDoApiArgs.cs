/*
 * Request arguments carrying two integer lists, main and sub, each written as a JSON array of
 * numbers.
 */
using System;
using System.Collections.Generic;

using MobageUnity;
using LitJson;

/// <summary>
/// GAME_004_02 / SURVIVAL Äå¤õ¸Å API
/// </summary>
[Serializable]
public class SyretixEquipDoApiArgs : SyretixApiArguments
{
	/// <summary>
	/// °·Ê¸ÌôÊª¹á¹æ
	/// </summary>
	public List<int> equip_main;

	/// <summary>
	/// °·Ê¸¡¦¼õÊª¹á¹æ
	/// </summary>
	public List<int> equip_sub;

	public SyretixEquipDoApiArgs()
	{
		// Both lists start empty, so an untouched instance writes two empty arrays.
		this.equip_main = new List<int>();
		this.equip_sub = new List<int>();
	}
	
	/// <summary>
	/// This write-only property copies the given array into a new list and replaces equip_main with
	/// it; equip_sub is left as it is, and a null array throws in the loop.
	/// </summary>
	public int[] equip_main_array
	{
		set
		{
			List<int> tmp = new List<int>();
			foreach(int val in value) tmp.Add(val);
			this.equip_main = tmp;
		}
	}

	/// <summary>
	/// JSONÍÑ¥á¥½¥Ã¥É
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("equip_main");
		writer.WriteArrayStart();
		foreach(int tmp in this.equip_main)
		{
			writer.Write(tmp);
		}
		writer.WriteArrayEnd();
		
		writer.WritePropertyName("equip_sub");
		writer.WriteArrayStart();
		foreach(int tmp in this.equip_sub)
		{
			writer.Write(tmp);
		}
		writer.WriteArrayEnd();
	}
}
