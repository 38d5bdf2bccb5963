using System;

using MobageUnity;
using LitJson;

/// <summary>
/// HelpAnswerApi
/// </summary>
[Serializable]
public class SyretixHelpAnswerApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥¢¥ó¥±¡¼¥È¤ÎÅú¤¨
	/// </summary>
	protected int answer;

	/// <summary>
	/// constructor
	/// </summary>
	public SyretixHelpAnswerApiArgs()
	{
		// answer is protected, so only this class or a subclass can change it. Otherwise every
		// request sends 0.
		this.answer = 0;
	}

	/// <summary>
	/// ¥ê¥¯¥¸¥§¥¹¥È¥Ñ¥é¥á¡¼¥¿¤òJSONÍÑ¥¥ê¥Ã¥Á¥ª¥Ö¥¸¥§¥¯¥È¤Ø¶ö­¤á¤ë
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("answer");
		writer.Write(answer);
	}
}
