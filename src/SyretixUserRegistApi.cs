/*
 * Registration request arguments: a name and an avatar, written as a name property followed by a
 * nested avatar object holding its id and six integer traits.
 */
using System;

using MobageUnity;
using LitJson;

/// <summary> 
/// USER_002/¥æ¡¼¥¶¡¼ÅÐÏ¿ API
/// </summary>
[Serializable]
public class SyretixUserRegistApiArgs : SyretixApiArguments
{
	public string name;
	public SyretixAvatarObject avatar;

    /// <summary>
    /// ,µ,µ¶ä³Ú°ì
    /// </summary>
    public SyretixUserRegistApiArgs()
    {
		// Both are preset, so serialization finds a non-null name and avatar on an untouched
		// instance.
		this.name = string.Empty;
		this.avatar = new SyretixAvatarObject();
    }
	
	/// <summary>
	/// JSONÅÙì¥ê¥¯¥¨¥¹¥È¥Ñ¥é¥á¡¼¥¿¤òÛ¹µ¡²½¥ª¥Ö¥¸¥§¥¯¥È¤Ø½ñ¤­½Ð¤¹
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("name");
 		writer.Write(name);
		
		writer.WritePropertyName("avatar");
		// The avatar fields are copied one by one, so a field added to SyretixAvatarObject is not
		// sent until it is also written here.
		writer.WriteObjectStart();
		writer.WritePropertyName("id");
		writer.Write(avatar.id);		
		writer.WritePropertyName("sex");
		writer.Write(avatar.sex);
		
		writer.WritePropertyName("face");
		writer.Write(avatar.face);
		
		writer.WritePropertyName("hair");
		writer.Write(avatar.hair);
		
		writer.WritePropertyName("body");
		writer.Write(avatar.body);
		
		writer.WritePropertyName("eye");
		writer.Write(avatar.eye);
		
		writer.WritePropertyName("job");
		writer.Write(avatar.job);
		writer.WriteObjectEnd();
	}
}

/// <summary>
/// Avatar object
/// </summary>
[Serializable]
public class SyretixAvatarObject
{
	public string id;
	public int sex;
	public int face;
	public int hair;
	public int body;
	public int eye;
	public int job;
	
	public SyretixAvatarObject()
	{
		// id starts as an empty string, and the six ints default to 0.
		this.id = string.Empty;
	}
}
