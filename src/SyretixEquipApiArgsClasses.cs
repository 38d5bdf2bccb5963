using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 装備リスト取得
/// </summary>
[Serializable()]
public class SyretixEquipListApiArgs: SyretixApiArguments
{
	/// <summary>
	/// リスト取得数上限
	/// </summary>
	public int limit;

	/// <summary>
	/// リスト取得何ページ目
	/// </summary>
	public int offset;
	
	/// <summary>
	/// どの所有データに対して使っているモノのみを抽出する。
	/// </summary>
	public int filter_of;
	
	/// <summary>
	/// ソート種類
	/// </summary>
	public int sort;	
	
	/// <summary>
	/// 選んだ時にLv10以下になる物だけを取得
	/// </summary>
	public int lvmax_filter;
	
	/// <summary>
	/// 除外するオブジェクトIDの配列
	/// </summary>
	public int[] excludes;

	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("limit");			writer.Write(limit);
		writer.WritePropertyName("offset");			writer.Write(offset);
		writer.WritePropertyName("filter_of");		writer.Write(filter_of);
		writer.WritePropertyName("sort");			writer.Write(sort);
		writer.WritePropertyName("lvmax_filter");	writer.Write(lvmax_filter);
		// Unlike the other fields, excludes is left out entirely when null or empty instead of
		// sent as [].
		if(excludes != null && excludes.Length > 0)
		{
			writer.WritePropertyName("excludes");
			writer.WriteArrayStart();
			foreach( int n in excludes) {
				writer.Write(n);
			}
			writer.WriteArrayEnd();
		}
	}
}

/// <summary>
/// 装備リスト取得拡張版
/// </summary>
/// <description>
/// userを指定できる
/// </description>
[Serializable()]
public class SyretixEquipListApiArgsEx: SyretixEquipListApiArgs
{
	/// <summary>
	/// リスト取得するユーザID
	/// </summary>
	public int user_id;
	
	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// user_id follows every base field, including the optional excludes array.
		base.__to_json(writer);
		writer.WritePropertyName("user_id");	writer.Write(user_id);
	}
}

/// <summary>
/// 装備リスト取得拡張全体検索仕様
/// </summary>
[Serializable()]
public class SyretixEquipListAllApiArgs: SyretixEquipListApiArgs
{
	/// <summary>
	/// リスト取得するユーザID
	/// </summary>
	public int user_id;
	
	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// This serializes exactly like SyretixEquipListApiArgsEx; only the class type differs, so
		// the choice of class decides which API it goes with.
		base.__to_json(writer);
		writer.WritePropertyName("user_id");	writer.Write(user_id);
	}
}
