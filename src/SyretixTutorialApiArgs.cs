using System;

using MobageUnity;
using LitJson;

/// <summary>
/// ¥Á¥å¡¼¥È¥ê¥¢¥ëÅØ½ÑÈÝ¥ä¼½ñ¼èÆÀ
/// </summary>
[Serializable]
public class SyretixTutorialApiArgs : SyretixApiArguments
{
    /// <summary>
    /// ¥Á¥å¡¼¥È¥ê¥¢¥ë¥Õ¥é¥°: ¹¹¿·ÊüÈÝ,¤¹¤¤½ñLU
    /// </summary>
    public int tutorial_state;

	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixTutorialApiArgs()
	{
	}

	/// <summary>
	/// JSONÍÑ¥á¥½¥Ã¥É
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
        // This request writes only tutorial_state, and it goes out as 0 if never set.
        writer.WritePropertyName("tutorial_state");
        writer.Write(tutorial_state);
	}
}
