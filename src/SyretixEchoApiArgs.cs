using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 開発用エコーテストAPI引数定義
/// </summary>
[Serializable()]
public class SyretixEchoApiArgs: SyretixApiArguments
{
	/// <summary>
	/// data
	/// </summary>
	public string data;
	
	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// A null data is written as JSON null.
		writer.WritePropertyName("data");	writer.Write(data);
	}
}
