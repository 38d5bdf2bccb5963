// Stand-in for the mobile social SDK's data classes (users, errors, paging options, text data entries,
// bank transactions and items): plain holders with the public fields the game reads, writes and checks
// by reflection (LitJsonInitializer).
using System.Collections.Generic;

public class MobageUser
{
	public string id;
	public string displayName;
	public string nickname;
	public string aboutMe;
	public int age;
	public string birthday;
	public string gender;
	public bool hasApp;
	public string thumbnailUrl;
	public string jobType;
	public string bloodType;
	public bool ageRestricted;
	public bool isVerified;

	internal MobageUser Copy() { return (MobageUser)MemberwiseClone(); }
}

public class MobageError
{
	public int code;
	public string description;

	public MobageError() { }
	internal MobageError(int code, string description)
	{
		this.code = code;
		this.description = description;
	}
}

// Paging: start is 1-based, count is the page size.
public class MobageOption
{
	public int start;
	public int count;
}

public class MobageText
{
	public string id;
	public string groupName;
	public string parentId;
	public string writerId;
	public string ownerId;
	public string data;
	public int status;
	public string publish;
	public string updated;

	internal MobageText Copy() { return (MobageText)MemberwiseClone(); }
}

public class MobageItemData
{
	public string id;
	public string name;
	public int price;
	public string description;
	public string imageUrl;
}

public class MobageBillingItem
{
	public MobageItemData item;
	public int quantity;
}

public class MobageTransaction
{
	public string id;
	public List<MobageBillingItem> items = new List<MobageBillingItem>();
	public string comment;
	public string state;
	public string published;
	public string updated;
}
