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
	/// Left at 0 unless set.
	/// </summary>
	public int user_id;

	// Set by the shop: the time stamp of the request, the log id to read from and the language
	// of the texts (SyretixApi.LOGLIST_JP).
	public string ods;
	public int log_id_from;
	public string language;
	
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
        // The shop's keys are written only when it has set them.
        if (ods != null) {
            writer.WritePropertyName("ods");
            writer.Write(ods);
            writer.WritePropertyName("log_id_from");
            writer.Write(log_id_from);
            writer.WritePropertyName("language");
            writer.Write(language);
        }
    }
}
