/*
 * Maps between equipment kinds, fighting styles and choice messages, and turns both enums into
 * display text. The classification helpers split equipment into weapon and armor kinds. The three
 * weapon kinds pair one to one with the three styles, so EquipmentTypeToStyle and
 * StyleToEquipmentType undo each other, and choiseToStyle reaches the same styles from a choice
 * message. The conversions throw on any value outside their pairs, while the text lookups fall
 * back to "???".
 */
using UnityEngine;


public static class EnumsModule
{
		static public bool isInvalidType(EquipmentType e)
		{
			return e==EquipmentType.NONE || e==EquipmentType.DUMMY;
		}
		static public bool isWeaponType(this EquipmentType e)
		{
			return (e==EquipmentType.WEAPON_ASSASSIN || e==EquipmentType.WEAPON_HITMAN || e== EquipmentType.WEAPON_GRAPPLER);
		}
		static public bool isArmorType(this EquipmentType e)
		{
			return e== EquipmentType.ARMOR_OUTER || e== EquipmentType.ARMOR_PANTS
				|| e==EquipmentType.ARMOR_INNER || e==EquipmentType.ARMOR_ACCESSORY
					;
		}
		/// <summary>
		/// Returns a fresh array on each call, so callers may change it; the order matches the
		/// branch order of EquipmentTypeToStyle.
		/// </summary>
		static public EquipmentType[] WeaponEquipmentTypes()
		{
		    return new EquipmentType[] {
                EquipmentType.WEAPON_ASSASSIN,
                EquipmentType.WEAPON_HITMAN,
                EquipmentType.WEAPON_GRAPPLER
		    };
		}
	
		/// <summary>
		/// Only weapon kinds have a style: armor, SUPER_ARTS, NONE or DUMMY reach the final else
		/// and throw, so check isWeaponType first when the kind is not known.
		/// </summary>
		static public Style EquipmentTypeToStyle(EquipmentType et)
		{
			if (et== EquipmentType.WEAPON_ASSASSIN) {
				return Style.ASSASSIN;
			}
			else if (et== EquipmentType.WEAPON_HITMAN) {
				return Style.HITMAN;
			}
			else if (et== EquipmentType.WEAPON_GRAPPLER) {
				return Style.GRAPPLER;
			}
			else
				throw new System.Exception("unknown style for equipmenttype "+et);
		}
		static public EquipmentType StyleToEquipmentType(Style st)
		{
			if (st==Style.ASSASSIN) {
				return  EquipmentType.WEAPON_ASSASSIN;
			}
			else if (st==Style.HITMAN) {
				return  EquipmentType.WEAPON_HITMAN;
			}
			else if (st==Style.GRAPPLER) {
				return  EquipmentType.WEAPON_GRAPPLER;
			}
			else
				throw new System.Exception("unknown equipmenttype for style "+st);
		}
	
		/// <summary>
		/// Each of the three choice messages picks one style; any other message throws rather than
		/// returning a default.
		/// </summary>
		static public Style choiseToStyle(Message choise)
		{
			if (choise == Message.CHOISE_ZAN) {
				return Style.ASSASSIN;
			}
			else if (choise == Message.CHOISE_SHA) {
				return Style.HITMAN;
			}
			else if (choise== Message.CHOISE_TOU) {
				return Style.GRAPPLER;
			}
			else
				throw new System.Exception("unknown choise: "+choise);

		}
	
		/// <summary>
		/// Gives a label for the weapon, armor and SUPER_ARTS kinds; NONE, DUMMY and any other
		/// value fall through to "???".
		/// </summary>
		[Boo.Lang.Extension] static public string ReadableString(this EquipmentType type)
		{
				switch (type) {
				case EquipmentType.WEAPON_ASSASSIN:
						return "斬撃";
				case EquipmentType.WEAPON_HITMAN:
						return "銃撃";
				case EquipmentType.WEAPON_GRAPPLER:
						return "掴撃";
						
				case EquipmentType.ARMOR_ACCESSORY:
						return "アクセサリー";
				case EquipmentType.ARMOR_OUTER:
						return "アウター";
				case EquipmentType.ARMOR_PANTS:
						return "ボトムズ";
				case EquipmentType.ARMOR_INNER:
						return "インナー";
						
				case EquipmentType.SUPER_ARTS:
						return "必殺技";
						
				default:
						return "???";
				}			
		}
		// The Japanese name of a type, as WeaponTitle builds its titles with; the same labels as
		// ReadableString.
		[Boo.Lang.Extension] static public string ToJapanese(this EquipmentType type)
		{
				return ReadableString(type);
		}
		/// <summary>
		/// Unlike the equipment labels, these are the enum names in Latin capitals, with "???" for
		/// anything else.
		/// </summary>
		[Boo.Lang.Extension] static public string ReadableString(this Style style)
		{
				switch (style) {
				case Style.ASSASSIN:
						return "ASSASSIN";
				case Style.HITMAN:
						return "HITMAN";
				case Style.GRAPPLER:
						return "GRAPPLER";
				default:
						return "???";
				}			
		}
	
}
