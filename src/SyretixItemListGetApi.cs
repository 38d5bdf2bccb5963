using System;

using MobageUnity;
using LitJson;

/// <summary>
/// SyretixItemListGetApi.
/// </summary>
[Serializable]
public class SyretixItemListGetApiArgs : SyretixApiArguments
{
	/// <summary>
	/// The base class does not override __to_json, so it adds no fields of its own to the request.
	/// </summary>
	public SyretixItemListGetApiArgs()
	{
	}
}

/// <summary>
/// ¥¢¥¤¥Æ¥à°ìÍ÷Information¼èÆÀ (½ü³°)
/// </summary>
[Serializable]
public class SyretixItemListGetApiArgsEx : SyretixItemListGetApiArgs
{
	/// <summary>
	/// Î©Á®¤¤µ¤¤ä¡Ë(¥æ¡¼¥¶ID)
	/// </summary>
	public int user_id;
	
	/// <summary>
	/// constructor
	/// </summary>
	public SyretixItemListGetApiArgsEx()
	{
	}	
	
	/// <summary>
	/// JSON
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// Writes only user_id. There is no base call, because the base type writes nothing.
		writer.WritePropertyName("user_id");
		writer.Write(user_id);
	}	
}
