using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 合成チェックAPI引数定義
/// </summary>
[Serializable()]
public class SyretixCompositionCheckApiArgs: SyretixApiArguments
{
	/// <summary>
	/// ベース素材（レベルアップ先のアイテム・装備のデータベースディテールID）
	/// </summary>
	public int equip_base;
	/// <summary>
	/// 吸収される素材の配列（レベルアップ元のアイテム・装備の配列）
	/// </summary>
	public List<int> equip_sub;
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public SyretixCompositionCheckApiArgs():base()
	{
		// equip_sub starts as an empty list, so the loop below writes [] unless the caller
		// replaces it with null.
		equip_base = 0;
		equip_sub = new List<int>();
	}
	
	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("equip_base");	writer.Write(equip_base);
		writer.WritePropertyName("equip_sub");	writer.WriteArrayStart();
		foreach( int n in equip_sub) {
			writer.Write(n);
		}
		writer.WriteArrayEnd();
	}
}

/// <summary>
/// 装備合成API引数定義実行
/// </summary>
[Serializable()]
public class SyretixCompositionDoApiArgs: SyretixApiArguments
{
	/// <summary>
	/// ベース素材（レベルアップ先のアイテム・装備のデータベースディテールID）
	/// </summary>
	public int equip_base;
	/// <summary>
	/// 吸収される素材の配列（レベルアップ元のアイテム・装備の配列）
	/// </summary>
	public List<int> equip_sub;
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public SyretixCompositionDoApiArgs():base()
	{
		// equip_base keeps its default of 0 when the caller leaves it unset.
		equip_sub = new List<int>();
	}

	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("equip_base");	writer.Write(equip_base);
		writer.WritePropertyName("equip_sub");	writer.WriteArrayStart();
		foreach( int n in equip_sub) {
			writer.Write(n);
		}
		writer.WriteArrayEnd();
	}
}
