/*
 * Declares the serializable enums and the three interfaces that menu, battle, equipment and
 * character code share, with no behaviour of its own. Each enum member has an explicit number, so
 * the integer, not the name, is what a serialized value carries. Several enums end in a NUM or
 * NUM_MAX member that counts the members before it, and some use -1 for NONE.
 */
using System;

[Serializable]
public enum APIBattleListGetType
{
	NEAR_LEVEL = 0,
	COLLECTION = 1,
	FATEFUL = 2,
}

[Serializable]
public enum APIEquipSort
{
	ALL_DESC = 0,
	ALL_ASC = 1,
	LV_DESC = 2,
	LV_ASC = 3,
	ATK_DESC = 4,
	ATK_ASC = 5,
	DEF_DESC = 6,
	DEF_ASC = 7,
	RARE_DESC = 8,
	RARE_ASC = 9,
	COST_DESC = 10,
	COST_ASC = 11,
	NEW_DESC = 12,
	NEW_ASC = 13,
}

[Serializable]
public enum APIGameLogType
{
	MISSION_CLEAR = 0,
	COLLECTION_COMPLETE = 1,
	REVENGE = 2,
	PVP_RECEIVE = 3,
}

[Serializable]
public enum APIItemEffectType
{
	AP_RECOVE = 0,
	FPDP_RECOVE = 1,
	GATYA_TICKET = 2,
}

[Serializable]
public enum APIItemType
{
	ITEM = 0,
	EQUIP = 1,
}

[Serializable]
public enum APILvMaxFilter
{
	NONE = 0,
	EXCLUDE_LVMAX = 1,
	ONLY_LVMAX = 2,
}

[Serializable]
public enum APIPaymentType
{
	ITEM = 0,
	GATYA = 1,
}

/// <summary>
/// Numbering starts at 1, so default(APIPresentType), which is 0, matches no named member.
/// </summary>
[Serializable]
public enum APIPresentType
{
	GOLD = 1,
	EXP = 2,
	BATTLE_POINT = 3,
	ITEM = 4,
	EQUIP = 5,
}

[Serializable]
public enum ArmorType
{
	INNER = 0,
	OUTER = 1,
	PANTS = 2,
	ACCESSORY = 3,
}

[Serializable]
public enum AttachPosition
{
	RIGHT_HAND = 0,
	LEFT_HAND = 1,
}

[Serializable]
public enum DialogMessageType
{
	ITEM_GET = 0,
	COLLECTION_GET = 1,
	LEVEL_UP = 2,
	MISSION_COMPLETE = 3,
	SLOT = 4,
	/// <summary>
	/// Equals the count of the five message types above it, 0 through 4.
	/// </summary>
	NUM_MAX = 5,
}

[Serializable]
public enum EquipmentType
{
	NONE = 0,
	DUMMY = 1,
	WEAPON_ASSASSIN = 2,
	WEAPON_HITMAN = 3,
	WEAPON_GRAPPLER = 4,
	ARMOR_ACCESSORY = 5,
	ARMOR_OUTER = 6,
	ARMOR_PANTS = 7,
	ARMOR_INNER = 8,
	SUPER_ARTS = 9,
	/// <summary>
	/// Counts the types 0 through 9. The members after it are aliases that reuse existing values.
	/// </summary>
	NUM = 10,
	/// <summary>
	/// These inclusive bounds cover the weapons (2 to 4) and the armor (5 to 8). Because they share
	/// numbers with real types, ToString or a switch on such a value cannot tell them apart.
	/// </summary>
	WEAPON_ARMOR_MIN = 2,
	WEAPON_ARMOR_MAX = 8,
	WEAPON_MIN = 2,
	WEAPON_MAX = 4,
	ARMOR_MIN = 5,
	ARMOR_MAX = 8,
	/// <summary>
	/// Shares the value 5 with ARMOR_ACCESSORY, so the two compare equal.
	/// </summary>
	EQUIP_NUM_LIMIT = 5,
}

[Serializable]
public enum GatyaMasterConsumeType
{
	SOCIAL_POINT = 0,
	CHARGE_POINT = 1,
	ITEM = 2,
}

[Serializable]
public enum Gender
{
	FEMALE = 0,
	MALE = 1,
}

public interface ICharModel
{
	void Load(string path);
	void PlayAnimation(string motion, bool loop);
	UnityEngine.GameObject GetBaseModel();
	void DestroyMe();
	void enable();
	void disable();
	void attach(UnityEngine.GameObject gobj, string bone);
	void detach(UnityEngine.GameObject gobj);
	void detachAll();
	UnityEngine.GameObject rootObject();
	UnityEngine.Transform bone(string boneName);
	void setDefaultColor();
	void changeColor(MaterialColorType type, int colorId);
	bool isReady();
}

public interface IDataRetriever
{
	void preRequest();
	void request(int tabIndex, int titleIndex, int sortIndex, int top, int num);
	bool isDone();
	int firstOffset();
	object[] getData();
	string[] titles(int tabIndex);
	string[] sortTypes(int tabIndex);
	WindowChild.CType itemType(object data);
	void setItem(WindowChild item, object data);
	string noDataMessage();
	void terminate();
	void setRetriever(UnityEngine.MonoBehaviour b);
	bool isRefreshTypeData();
	int pageLimit();
}

public interface IScreenChangeListener
{
	void onScreenChange(string param);
}

[Serializable]
public enum Judgement
{
	WIN = 0,
	LOSE = 1,
	TIE = 2,
}

[Serializable]
public enum MaterialColorType
{
	FACE = 0,
	HAIR = 1,
	EYE = 2,
	/// <summary>
	/// Counts the three color slots, 0 to 2, that changeColor can take.
	/// </summary>
	NUM = 3,
}

[Serializable]
public enum Message
{
	/// <summary>
	/// -1 marks the absence of a message. The CHOISE values 0 to 2 line up with WeaponType's SHA,
	/// ZAN and TOU.
	/// </summary>
	NO_MSG = -1,
	CHOISE_SHA = 0,
	CHOISE_ZAN = 1,
	CHOISE_TOU = 2,
	CHOISE_NONE = 3,
	TIE = 4,
	TIMEOUT = 5,
	NEXT = 6,
	HISSATSU_TAME = 7,
	HISSATSU = 8,
	WIN_FINISH = 9,
	LOSE_FINISH = 10,
	TSUBAZERI = 11,
	TSUBAZERI_HISSATSU_TAME = 12,
	TSUBAZERI_HISSATSU = 13,
	IDLING = 14,
}

[Serializable]
public enum MissionEventType
{
	levelup = 0,
	item = 1,
	complete = 2,
	slot = 3,
	do100 = 4,
	noenergy = 5,
	normal = 6,
}

[Serializable]
public enum Side
{
	PLAYER = 0,
	ENEMY = 1,
	/// <summary>
	/// NONE is -1, so it is not a usable array index, unlike PLAYER and ENEMY.
	/// </summary>
	NONE = -1,
}

[Serializable]
public enum Style
{
	NONE = -1,
	ASSASSIN = 0,
	HITMAN = 1,
	GRAPPLER = 2,
	/// <summary>
	/// Counts ASSASSIN, HITMAN and GRAPPLER. NONE (-1) is left out of the count.
	/// </summary>
	NUM = 3,
}

[Serializable]
public enum WeaponType
{
	SHA = 0,
	ZAN = 1,
	TOU = 2,
}
