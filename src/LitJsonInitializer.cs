/*
 * Verifies by reflection that Mobage SDK types expose public instance fields or properties with
 * the names listed in init, stopping at the first name that is missing. A failed check is written
 * to the application log and the Unity console. It is then thrown as an exception that lists the
 * members the type does have, so later types are not checked.
 */
using System.Linq;
using System.Reflection;

[System.Serializable]
public partial class LitJsonInitializer
{	
	public static void init()
	{		
		/////////////////////////////////////////////////////////////////////////
		// MOBAGE SDK
		/////////////////////////////////////////////////////////////////////////
		
		// MobageUser
		MobageUser mobage_user = new MobageUser();
		// Each call checks one member name against the exact spelling given here, so renaming an
		// SDK member makes init throw until the matching string is changed.
		checkField(typeof(MobageUser), "displayName");
		checkField(typeof(MobageUser), "nickname");
		checkField(typeof(MobageUser), "aboutMe");
		checkField(typeof(MobageUser), "age");
		checkField(typeof(MobageUser), "birthday");
		checkField(typeof(MobageUser), "gender");
		checkField(typeof(MobageUser), "hasApp");
		checkField(typeof(MobageUser), "thumbnailUrl");
		checkField(typeof(MobageUser), "jobType");
		checkField(typeof(MobageUser), "bloodType");
		checkField(typeof(MobageUser), "ageRestricted");
		checkField(typeof(MobageUser), "isVerified");		
		
		// MobageError
		MobageError mobage_error = new MobageError();
		checkField(typeof(MobageError), "code");
		checkField(typeof(MobageError), "description");
		
		// MobageOption
		MobageOption mobage_option = new MobageOption();
		checkField(typeof(MobageOption), "start");
		checkField(typeof(MobageOption), "count");
		
		// MobageItemData
		MobageItemData mobage_itemData = new MobageItemData();
		checkField(typeof(MobageItemData), "id");
		checkField(typeof(MobageItemData), "name");
		checkField(typeof(MobageItemData), "price");
		checkField(typeof(MobageItemData), "description");
		checkField(typeof(MobageItemData), "imageUrl");
		
		// MobageBillingItem
		MobageBillingItem mobage_billingItem = new MobageBillingItem();
		checkField(typeof(MobageBillingItem), "item");
		checkField(typeof(MobageBillingItem), "quantity");
		
		// MobageTransaction
		MobageTransaction mobage_transaction = new MobageTransaction();
		checkField(typeof(MobageTransaction), "id");
		checkField(typeof(MobageTransaction), "items");
		checkField(typeof(MobageTransaction), "comment");
		checkField(typeof(MobageTransaction), "state");
		checkField(typeof(MobageTransaction), "published");
		checkField(typeof(MobageTransaction), "updated");
		
		// MobageText
		MobageText mobage_text = new MobageText();
		checkField(typeof(MobageText), "id");
		checkField(typeof(MobageText), "groupName");
		checkField(typeof(MobageText), "parentId");
		checkField(typeof(MobageText), "writerId");
		checkField(typeof(MobageText), "ownerId");
		checkField(typeof(MobageText), "data");
		checkField(typeof(MobageText), "status");
		checkField(typeof(MobageText), "publish");
		checkField(typeof(MobageText), "updated");
	}
	
	private static void checkField(System.Type type, string field)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
		// Fields and properties are pooled, so a name passes whether the type declares it as a
		// field or as a property.
		MemberInfo[] members = type.GetFields(flags).Cast<MemberInfo>()
			.Concat(type.GetProperties(flags).Cast<MemberInfo>())
			.ToArray();
		
		// The comparison is ordinal and case-sensitive. BindingFlags.IgnoreCase only affects
		// lookups by name, so it has no effect on this filter.
		MemberInfo[] matches = members.Where(m => m.Name == field).ToArray();
		if(matches.Length <= 0)
		{
			string message = type + " does not have a field '" + field + "'.";
			NetLogger.AppLog(message, "LitJsonInitializer", 41);
			UnityEngine.Debug.LogError(message);
			// Builds a slash-separated list of every member found. A type with fields id and name,
			// checked for "price", throws "...'s fields: id/name/".
			string fields = "";
			foreach(MemberInfo i in members)
				fields += i.Name + "/";
			throw new System.Exception(type + "'s fields: " + fields);
		}
	}
}
