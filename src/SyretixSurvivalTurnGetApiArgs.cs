using System;

using MobageUnity;
using LitJson;

/// <summary>
/// £³£á£Õ¡ð£Ô¥µ¥Ð¥¤¥Ð¥ë¥ÁåÞ£Î¹½ÃÛÉñ¡Â³Ç¤¤Þ¡ü¼¦Ç®¡üÍÞ½ÂÃÍpai¤µ¤ó
/// </summary>
[Serializable]
public class SyretixSurvivalTurnGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ¥¿¡¼¥óÃÌ¤µ<
	/// </summary>
	public int turn;
	
	/// <summary>
	/// feed v3 ´ý ×1
	/// </summary>
	public int feed_num;
	
	/// <summary>
	/// ¥³¥ó¥¹¥È¥é¥¯¥¿
	/// </summary>
	public SyretixSurvivalTurnGetApiArgs()
	{
        // feed_num defaults to 0, and turn keeps its default of 0.
        feed_num = 0;
	}
	
	/// <summary>
	/// ¥ê¥¯¥¨¥¹¥È¥Ñ¥é¥á¡¼¥¿¤ò JSON ñÑ¥ê¥Ã¥Á¥ª¥Ö¥¸¥§¥¯¥È¤Ø½ñ¤­½Ð¤¹
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// turn is written before feed_num, and both are always sent.
		writer.WritePropertyName("turn");
		writer.Write(turn);
		writer.WritePropertyName("feed_num");
		writer.Write(feed_num);
	}
}
