/*
 * Maps three weapon types to title labels and back. nameList holds each type's Japanese name
 * followed by a suffix character, and toFilter turns a title index from 0 to 2 into a type in the
 * same order.
 */
#pragma warning disable 618 

using System;
using System.Text;

[Serializable]
public class WeaponTitle
{
	private string[] nameList;

	public WeaponTitle()
	{
		EquipmentType[] types = new EquipmentType[]
		{
			EquipmentType.WEAPON_ASSASSIN,
			EquipmentType.WEAPON_HITMAN,
			EquipmentType.WEAPON_GRAPPLER
		};
		nameList = new string[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			// The position in nameList matches the index toFilter accepts.
			nameList[i] = EnumsModule.ToJapanese(types[i]) + 'の';
		}
	}

	public  EquipmentType toFilter(int titleIndex)
	{
		int num = titleIndex;
		if (num == 0)
		{
			return EquipmentType.WEAPON_ASSASSIN;
		}
		if (num == 1)
		{
			return EquipmentType.WEAPON_HITMAN;
		}
		if (num == 2)
		{
			return EquipmentType.WEAPON_GRAPPLER;
		}
		// Any index outside 0 to 2 throws.
		throw new Exception(new StringBuilder("unknown title type: ").Append(titleIndex).ToString());
	}

	public  string[] NameList
	{
		get
		{
			return nameList;
		}
	}
}
