using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥¢¥Ð¥¿¡¼²èÁüÅÐÏ¿ ¥ê¥¯¥¨¥¹¥Èapi(s)
/// </summary>
[Serializable]
public class SyretixAvatarImageSetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥¢¥Ð¥¿¡¼²èÁüÌýÊ¸»úÎó¡£²èÁü¤ÎURL¤ò¾µÅÅÌ
	/// </summary>
	public string avatar_image;
	
    /// <summary>
    /// º¸±¦ë½Ñþ´Ý¤¯¥æ¡¼¥¶ID
    /// </summary>
    public int user_id;
	
	/// <summary>
	/// ¥Ç¥Õ¥©¥ë¥È¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixAvatarImageSetApiArgs()
	{
	}

	protected override void __to_json(JsonWriter writer)
	{
		// avatar_image is written first, then user_id. A null string goes out as JSON null.
		writer.WritePropertyName("avatar_image");
		writer.Write(avatar_image);

		writer.WritePropertyName("user_id");
		writer.Write(user_id);
	}
}
