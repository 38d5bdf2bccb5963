using System;

using MobageUnity;
using LitJson;

/// <summary>
/// GAME_001_05(¥µ¥Ð¥¤¥Ð¥ë¡¿¹Ô¶ÙÇä¤¤¾å¤²¥Þ¥¹¥¿¡¼ÃÍ¼èÆÀapi)
/// </summary>
[Serializable]
public class SyretixSurvivalActionApiArgs : SyretixApiArguments
{
	/// <summary>
	/// ½é´üÃÍ¤Ï¥é¥á¥ ×0
	/// </summary>
	public int p0;
	public int player;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixSurvivalActionApiArgs()
	{
        // player is set to 0 explicitly, while p0 keeps the default of 0.
        player = 0;
	}
	
	/// <summary>
	/// Write the requested values to JSON
	/// </summary>
	/// <param name='writer'>
	/// Writer.
	/// </param>
	protected override void __to_json(JsonWriter writer)
	{
		// p0 is written before player, and both are always sent.
		writer.WritePropertyName("p0");
		writer.Write(p0);
		writer.WritePropertyName("player");
		writer.Write(player);
	}
}
