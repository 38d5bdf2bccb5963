using System;
using UnityEngine;
using Boo.Lang;
using LitJson;

/// <summary>
/// BATTLE/START JSON6 API引数定義
/// </summary>
[Serializable()]
public class SyretixBattleStartApiArgs: SyretixApiArguments
{
	/// <summary>
	/// バトル相手のUserID
	/// </summary>
	public int to_id;
	
	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// Only to_id is added; every other key in the body comes from the common fields.
		writer.WritePropertyName("to_id");	writer.Write(to_id);
	}
}

/// <summary>
/// BATTLE/ENTER JSON6 API引数定義
/// </summary>
[Serializable()]
public class SyretixBattleEnterApiArgs: SyretixApiArguments
{
	/// <summary>
	/// バトル相手のUserID
	/// </summary>
	public int to_id;
	/// <summary>
	/// バトルAPサーバ使用フラグ
	/// </summary>
	public int use_b_ap;
	public int target_cmid;
	/// <summary>
	/// リベンジ対象先のユーザID
	/// </summary>
	public int revenge_from_id;
	/// <summary>
	/// バトル勝敗
	/// </summary>
	public bool is_win;
	/// <summary>
	/// 負けボタン：補てん勝ち数
	/// </summary>
	public int tsubazeri_win_num;
	/// <summary>
	/// 使用スパ費数
	/// </summary>
	public int use_sparts_num;
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public SyretixBattleEnterApiArgs():base()
	{	
		// Both are zero unless the caller sets them, and they are sent every time even when zero.
		target_cmid = 0;
		revenge_from_id = 0;
	} 
	
	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("to_id");			writer.Write(to_id);
		writer.WritePropertyName("use_b_ap");		writer.Write(use_b_ap);
		writer.WritePropertyName("target_cmid");		writer.Write(target_cmid);
		writer.WritePropertyName("revenge_from_id");	writer.Write(revenge_from_id);
		// Written as a JSON boolean, not as 0 or 1.
		writer.WritePropertyName("is_win");			writer.Write(is_win);
		writer.WritePropertyName("tsubazeri_win_num");	writer.Write(tsubazeri_win_num);
		writer.WritePropertyName("use_sparts_num");		writer.Write(use_sparts_num);
	}
}

/// <summary>
/// BATTLE/LIST_GET JSON6 API引数定義
/// リベンジリスト取得
/// </summary>
[Serializable()]
public class SyretixBattleListGetApiArgs: SyretixApiArguments
{
	/// <summary>
	/// リスト種別
	/// </summary>
	public int type;
	/// <summary>
	/// リスト戦闘回数範囲指定
	/// </summary>
	public int collection;

	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		writer.WritePropertyName("type");		writer.Write(type);
		writer.WritePropertyName("collection");	writer.Write(collection);
	}
}

/// <summary>
/// BATTLE/LIST_GET JSON6 API引数定義拡張
/// 敵リスト取得
/// </summary>
[Serializable()]
public class SyretixBattleListGetApiArgsEx: SyretixBattleListGetApiArgs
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
	/// コンストラクタ
	/// </summary>
	public SyretixBattleListGetApiArgsEx():base()
	{
		// Defaults: up to 100 entries starting at offset 0, sent even when the caller changes
		// neither.
		limit = 100;
		offset = 0;
	}
	
	/// <summary>
	/// JSON化：使用禁止
	/// </summary>
	protected override void __to_json(JsonWriter writer)
	{
		// The base writes type and collection first, so the body has all four keys.
		base.__to_json(writer);
		
		writer.WritePropertyName("limit");	writer.Write(limit);
		writer.WritePropertyName("offset");	writer.Write(offset);
	}
}
