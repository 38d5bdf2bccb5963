using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ½àÈ÷Á°¤±¤¤¥ï¥¯¥³¥Õê¥á¥Ä¥»¡¼¥¸´í½ÉApi
/// </summary>
[Serializable]
public class SyretixLogListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// Left at 0 unless set. It is the only field this request writes.
	/// </summary>
	public int user_id;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixLogListGetApiArgs()
	{
	}

    /// <summary>
    /// ¥ê¥¯¥»¥¹¥È¥Ñ¥é¥á¡¼¥¿¤òJSONÍÑ¥¥ê¥Ã¥Á¥ª¥Ö¥¸¥§¥¯¥È¤Ø½É­¤á¤ë
    /// </summary>
    protected override void __to_json(JsonWriter writer)
    {
        writer.WritePropertyName("user_id");
        writer.Write(user_id);
    }
}
