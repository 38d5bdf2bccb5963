using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// ボス取得API引数定義
/// </summary>
[Serializable()]
public class SyretixBossGetApiArgs: SyretixApiArguments
{	
	/// <summary>
	/// エリア指定(どのエリアのボスのデータを取得するかを指定)
	/// </summary>
	public int area;

	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// Only the area is sent beyond the common fields.
		writer.WritePropertyName("area");	writer.Write(area);
	}
}

/// <summary>
/// ボス戦結果送信API引数定義
/// </summary>
[Serializable()]
public class SyretixBossResultApiArgs: SyretixApiArguments
{
	/// <summary>
	/// エリア指定(どのエリアのボスのバトル結果を報告するか)
	/// </summary>
	public int area;
	/// <summary>
	/// ボス戦の勝敗(勝利の場合に１)
	/// </summary>
	public bool is_win;
	/// <summary>
	/// 助太刀させていただいたフレンドのidリスト
	/// </summary>
	public List<int> helpers;

	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("area");	writer.Write(area);
		writer.WritePropertyName("is_win");	writer.Write(is_win);
		// The key is always present; a null list becomes an empty array rather than a missing key.
		writer.WritePropertyName("helpers");	writer.WriteArrayStart();
		if (helpers != null) {
			foreach( int n in helpers) {
				writer.Write(n);
			}
		}
		writer.WriteArrayEnd();
	}
}
