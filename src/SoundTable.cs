/*
 * Holds the game's sound effects as AudioClip slots on a single SoundTable object and lets any
 * code play or fetch them without holding a reference. Each sound has the same parts: a serialized
 * field, a read-only English property, a static play_ method that fires the clip as a one-shot at
 * the world origin, and a static getter that returns the clip or null. Every static helper reaches
 * the clips through Instance(), which loads and caches the table on first use, so callers don't
 * need to set anything up or call in any order. An empty slot or a missing component makes play_
 * do nothing and the getter return null.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundTable
: NMHBehaviour
{
	/// <summary>
	/// Unity serializes this public field under the name it has here, and its clip is assigned in
	/// the inspector. Renaming any of these Japanese-named fields drops the clip already assigned
	/// in saved assets unless the old name is carried over. The English properties can be renamed
	/// without that loss.
	/// </summary>
	public AudioClip 下部メニューアイコン;
	/// <summary>
	/// Read-only alias that the helpers below go through. The serialized field stays the only place
	/// the clip is held, so assigning another clip in the inspector changes what both
	/// play_bottomIcon and clip_bottomIcon use.
	/// </summary>
	public AudioClip bottomIcon { get { return 下部メニューアイコン; }}
	/// <summary>
	/// Static, so a caller fires the sound without a reference. It asks Instance() on every call
	/// rather than keeping its own copy of the table.
	/// </summary>
	public static void play_bottomIcon()
	{
		// On the first sound of a run, the resource load happens inside this call and within the
		// caller's frame, so that first play can take longer than later ones.
		SoundTable obj = Instance();
		// PlayClipAtPoint creates a temporary source at the world origin and destroys it when the
		// clip ends. Rapid repeated calls therefore overlap instead of cutting each other off, and
		// nothing is returned that could stop the sound early. Both checks use Unity's overloaded
		// ==, so a destroyed clip counts as empty and is skipped.
		if( obj != null && obj.bottomIcon != null ) AudioSource.PlayClipAtPoint(obj.bottomIcon, Vector3.zero);
	}
	/// <summary>
	/// Lets a caller play the clip through an AudioSource of its own, with its own volume, loop or
	/// position settings, which the play_ path has no parameters for.
	/// </summary>
	public static AudioClip clip_bottomIcon()
	{
		SoundTable obj = Instance();
		// The ternary turns a destroyed clip into a real null. Unity's == reports such a clip as
		// null even though the reference is still set. With this, plain C# null tests in callers,
		// such as ??, see it as null too.
		return (obj != null && obj.bottomIcon != null ) ? obj.bottomIcon : null;
	}
	
	public AudioClip 通常テキストボタン;
	public AudioClip textButton { get { return 通常テキストボタン; }}
	public static void play_textButton()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.textButton != null ) AudioSource.PlayClipAtPoint(obj.textButton, Vector3.zero);
	}
	public static AudioClip clip_textButton()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.textButton != null ) ? obj.textButton : null;
	}
	
	public AudioClip TABボタン;
	public AudioClip tabButton { get { return TABボタン; }}
	public static void play_tabButton()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.tabButton != null ) AudioSource.PlayClipAtPoint(obj.tabButton, Vector3.zero);
	}
	public static AudioClip clip_tabButton()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.tabButton != null ) ? obj.tabButton : null;
	}
	
	public AudioClip 装備品ボタン;
	public AudioClip equipmentButton { get { return 装備品ボタン; }}
	public static void play_equipmentButton()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.equipmentButton != null ) AudioSource.PlayClipAtPoint(obj.equipmentButton, Vector3.zero);
	}
	public static AudioClip clip_equipmentButton()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.equipmentButton != null ) ? obj.equipmentButton : null;
	}
	
	public AudioClip 友達ボタン;
	public AudioClip friendButton { get { return 友達ボタン; }}
	public static void play_friendButton()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.friendButton != null ) AudioSource.PlayClipAtPoint(obj.friendButton, Vector3.zero);
	}
	public static AudioClip clip_friendButton()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.friendButton != null ) ? obj.friendButton : null;
	}
	
	public AudioClip ガチャ選択ボタン;
	public AudioClip gachaButton { get { return ガチャ選択ボタン; }}
	public static void play_gachaButton()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.gachaButton != null ) AudioSource.PlayClipAtPoint(obj.gachaButton, Vector3.zero);
	}
	public static AudioClip clip_gachaButton()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.gachaButton != null ) ? obj.gachaButton : null;
	}
	
	public AudioClip アイテム選択ボタン;
	public AudioClip itemButton { get { return アイテム選択ボタン; }}
	public static void play_itemButton()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.itemButton != null ) AudioSource.PlayClipAtPoint(obj.itemButton, Vector3.zero);
	}
	public static AudioClip clip_itemButton()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.itemButton != null ) ? obj.itemButton : null;
	}
	
	/// <summary>
	/// The four gatya slots are independent. Nothing here sequences intro, open, get and result, so
	/// any order or timing between them is decided by whoever calls the helpers.
	/// </summary>
	public AudioClip ガチャイントロ;
	public AudioClip gatyaIntro { get { return ガチャイントロ; }}
	public static void play_gatyaIntro()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.gatyaIntro != null ) AudioSource.PlayClipAtPoint(obj.gatyaIntro, Vector3.zero);
	}
	public static AudioClip clip_gatyaIntro()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.gatyaIntro != null ) ? obj.gatyaIntro : null;
	}
	
	public AudioClip ガチャ宝箱開けた;
	public AudioClip gatyaOpen { get { return ガチャ宝箱開けた; }}
	public static void play_gatyaOpen()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.gatyaOpen != null ) AudioSource.PlayClipAtPoint(obj.gatyaOpen, Vector3.zero);
	}
	public static AudioClip clip_gatyaOpen()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.gatyaOpen != null ) ? obj.gatyaOpen : null;
	}
	
	public AudioClip ガチャゲット;
	public AudioClip gatyaGet { get { return ガチャゲット; }}
	public static void play_gatyaGet()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.gatyaGet != null ) AudioSource.PlayClipAtPoint(obj.gatyaGet, Vector3.zero);
	}
	public static AudioClip clip_gatyaGet()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.gatyaGet != null ) ? obj.gatyaGet : null;
	}
	
	public AudioClip ガチャ結果表示;
	public AudioClip gatyaResult { get { return ガチャ結果表示; }}
	public static void play_gatyaResult()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.gatyaResult != null ) AudioSource.PlayClipAtPoint(obj.gatyaResult, Vector3.zero);
	}
	public static AudioClip clip_gatyaResult()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.gatyaResult != null ) ? obj.gatyaResult : null;
	}
	
	public AudioClip 合成決定;
	public AudioClip compositionOk { get { return 合成決定; }}
	public static void play_compositionOk()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.compositionOk != null ) AudioSource.PlayClipAtPoint(obj.compositionOk, Vector3.zero);
	}
	public static AudioClip clip_compositionOk()
	{
		SoundTable obj = Instance();
		// The same null handling as the other getters applies here. For example, if the 合成決定 slot
		// is left unassigned, play_compositionOk returns silently and this returns null, which a
		// caller passing it to an AudioSource has to handle.
		return (obj != null && obj.compositionOk != null ) ? obj.compositionOk : null;
	}
	
	public AudioClip 合成演出;
	public AudioClip compositionStart { get { return 合成演出; }}
	public static void play_compositionStart()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.compositionStart != null ) AudioSource.PlayClipAtPoint(obj.compositionStart, Vector3.zero);
	}
	public static AudioClip clip_compositionStart()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.compositionStart != null ) ? obj.compositionStart : null;
	}
	
	public AudioClip 合成完了;
	public AudioClip compositionComplete { get { return 合成完了; }}
	public static void play_compositionComplete()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.compositionComplete != null ) AudioSource.PlayClipAtPoint(obj.compositionComplete, Vector3.zero);
	}
	public static AudioClip clip_compositionComplete()
	{
		SoundTable obj = Instance();
		// No slot falls back to another. An empty 合成完了 stays silent even when 合成演出 is set, because
		// each helper reads only its own property.
		return (obj != null && obj.compositionComplete != null ) ? obj.compositionComplete : null;
	}
	
	public AudioClip ポップアップボードボタン1;
	public AudioClip popupButton1 { get { return ポップアップボードボタン1; }}
	public static void play_popupButton1()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.popupButton1 != null ) AudioSource.PlayClipAtPoint(obj.popupButton1, Vector3.zero);
	}
	public static AudioClip clip_popupButton1()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.popupButton1 != null ) ? obj.popupButton1 : null;
	}
	
	public AudioClip ポップアップボードボタン2;
	public AudioClip popupButton2 { get { return ポップアップボードボタン2; }}
	public static void play_popupButton2()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.popupButton2 != null ) AudioSource.PlayClipAtPoint(obj.popupButton2, Vector3.zero);
	}
	public static AudioClip clip_popupButton2()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.popupButton2 != null ) ? obj.popupButton2 : null;
	}
	
	public AudioClip ポップアップボードボタン3;
	public AudioClip popupButton3 { get { return ポップアップボードボタン3; }}
	public static void play_popupButton3()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.popupButton3 != null ) AudioSource.PlayClipAtPoint(obj.popupButton3, Vector3.zero);
	}
	public static AudioClip clip_popupButton3()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.popupButton3 != null ) ? obj.popupButton3 : null;
	}
	
	public AudioClip ポップアップボードボタン4装備前移動;
	/// <summary>
	/// The field name carries more than the number, but the property, play_ and clip_ names follow
	/// the number alone, so callers use popupButton4; popupButton5 below is built the same way.
	/// </summary>
	public AudioClip popupButton4 { get { return ポップアップボードボタン4装備前移動; }}
	public static void play_popupButton4()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.popupButton4 != null ) AudioSource.PlayClipAtPoint(obj.popupButton4, Vector3.zero);
	}
	public static AudioClip clip_popupButton4()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.popupButton4 != null ) ? obj.popupButton4 : null;
	}
	
	public AudioClip ポップアップボードボタン5装備後移動;
	public AudioClip popupButton5 { get { return ポップアップボードボタン5装備後移動; }}
	public static void play_popupButton5()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.popupButton5 != null ) AudioSource.PlayClipAtPoint(obj.popupButton5, Vector3.zero);
	}
	public static AudioClip clip_popupButton5()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.popupButton5 != null ) ? obj.popupButton5 : null;
	}
	
	public AudioClip ステ振り加算;
	public AudioClip statusUp { get { return ステ振り加算; }}
	public static void play_statusUp()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.statusUp != null ) AudioSource.PlayClipAtPoint(obj.statusUp, Vector3.zero);
	}
	public static AudioClip clip_statusUp()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.statusUp != null ) ? obj.statusUp : null;
	}
	
	public AudioClip ステ振り減算;
	public AudioClip statusDown { get { return ステ振り減算; }}
	public static void play_statusDown()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.statusDown != null ) AudioSource.PlayClipAtPoint(obj.statusDown, Vector3.zero);
	}
	public static AudioClip clip_statusDown()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.statusDown != null ) ? obj.statusDown : null;
	}
	
	public AudioClip ステ振り完了;
	/// <summary>
	/// Calling play_statusUp several times and then play_statusComplete stacks separate one-shots.
	/// None of them replaces or stops an earlier one that is still sounding.
	/// </summary>
	public AudioClip statusComplete { get { return ステ振り完了; }}
	public static void play_statusComplete()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.statusComplete != null ) AudioSource.PlayClipAtPoint(obj.statusComplete, Vector3.zero);
	}
	public static AudioClip clip_statusComplete()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.statusComplete != null ) ? obj.statusComplete : null;
	}
	
	public AudioClip ステ振りリセット;
	public AudioClip statusReset { get { return ステ振りリセット; }}
	public static void play_statusReset()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.statusReset != null ) AudioSource.PlayClipAtPoint(obj.statusReset, Vector3.zero);
	}
	public static AudioClip clip_statusReset()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.statusReset != null ) ? obj.statusReset : null;
	}
	
	public AudioClip ミッション実行;
	public AudioClip missionDo { get { return ミッション実行; }}
	public static void play_missionDo()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.missionDo != null ) AudioSource.PlayClipAtPoint(obj.missionDo, Vector3.zero);
	}
	public static AudioClip clip_missionDo()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.missionDo != null ) ? obj.missionDo : null;
	}
	
	public AudioClip PVP攻撃ボタン;
	public AudioClip pvpButton { get { return PVP攻撃ボタン; }}
	public static void play_pvpButton()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.pvpButton != null ) AudioSource.PlayClipAtPoint(obj.pvpButton, Vector3.zero);
	}
	public static AudioClip clip_pvpButton()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.pvpButton != null ) ? obj.pvpButton : null;
	}
	
	public AudioClip キャラメイク男女選択ボタン;
	public AudioClip charmakeGender { get { return キャラメイク男女選択ボタン; }}
	/// <summary>
	/// Like every slot, this one is reached only through its own property. play_charmakeEdit and
	/// play_charmakeEditOk read different fields and never share a clip unless the same asset is
	/// assigned to both in the inspector.
	/// </summary>
	public static void play_charmakeGender()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.charmakeGender != null ) AudioSource.PlayClipAtPoint(obj.charmakeGender, Vector3.zero);
	}
	public static AudioClip clip_charmakeGender()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.charmakeGender != null ) ? obj.charmakeGender : null;
	}
	
	public AudioClip キャラメイクモデル編集ボタン;
	public AudioClip charmakeEdit { get { return キャラメイクモデル編集ボタン; }}
	public static void play_charmakeEdit()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.charmakeEdit != null ) AudioSource.PlayClipAtPoint(obj.charmakeEdit, Vector3.zero);
	}
	public static AudioClip clip_charmakeEdit()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.charmakeEdit != null ) ? obj.charmakeEdit : null;
	}
	
	public AudioClip キャラメイクモデル決定ボタン;
	public AudioClip charmakeEditOk { get { return キャラメイクモデル決定ボタン; }}
	public static void play_charmakeEditOk()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.charmakeEditOk != null ) AudioSource.PlayClipAtPoint(obj.charmakeEditOk, Vector3.zero);
	}
	public static AudioClip clip_charmakeEditOk()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.charmakeEditOk != null ) ? obj.charmakeEditOk : null;
	}
	
	public AudioClip キャラメイクスタイル選択;
	public AudioClip charmakeStyle { get { return キャラメイクスタイル選択; }}
	public static void play_charmakeStyle()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.charmakeStyle != null ) AudioSource.PlayClipAtPoint(obj.charmakeStyle, Vector3.zero);
	}
	public static AudioClip clip_charmakeStyle()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.charmakeStyle != null ) ? obj.charmakeStyle : null;
	}
	
	public AudioClip キャラメイク名前決定;
	public AudioClip charmakeNameOk { get { return キャラメイク名前決定; }}
	public static void play_charmakeNameOk()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.charmakeNameOk != null ) AudioSource.PlayClipAtPoint(obj.charmakeNameOk, Vector3.zero);
	}
	public static AudioClip clip_charmakeNameOk()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.charmakeNameOk != null ) ? obj.charmakeNameOk : null;
	}
	
	public AudioClip エリア選択時;
	public AudioClip areaSelect { get { return エリア選択時; }}
	public static void play_areaSelect()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.areaSelect != null ) AudioSource.PlayClipAtPoint(obj.areaSelect, Vector3.zero);
	}
	public static AudioClip clip_areaSelect()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.areaSelect != null ) ? obj.areaSelect : null;
	}
	
	public AudioClip ミッション選択時;
	public AudioClip missionSelect { get { return ミッション選択時; }}
	public static void play_missionSelect()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.missionSelect != null ) AudioSource.PlayClipAtPoint(obj.missionSelect, Vector3.zero);
	}
	public static AudioClip clip_missionSelect()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.missionSelect != null ) ? obj.missionSelect : null;
	}
	
	public AudioClip ミッションボス選択時;
	public AudioClip bossSelect { get { return ミッションボス選択時; }}
	/// <summary>
	/// play_bossSelect plays only its own slot and does not chain to missionSelect. If both sounds
	/// are wanted, the caller makes two calls.
	/// </summary>
	public static void play_bossSelect()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.bossSelect != null ) AudioSource.PlayClipAtPoint(obj.bossSelect, Vector3.zero);
	}
	public static AudioClip clip_bossSelect()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.bossSelect != null ) ? obj.bossSelect : null;
	}
	
	/// <summary>
	/// The sounds below are written as the ones above, but their clip getter has the name its
	/// callers use in place of clip_ and the alias: the PopupBoard button sounds (decide, back, confirm, the
	/// two-choice plus and minus) and the list row sounds of UIItemUtil.
	/// </summary>
	public AudioClip SE決定音;
	/// <summary>
	/// From here on the getters are named SE…, getCall and so on rather than clip_…, though their
	/// bodies follow the same pattern. A search for clip_ therefore misses the nine getters in this
	/// part.
	/// </summary>
	public AudioClip decide { get { return SE決定音; }}
	public static void play_decide()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.decide != null ) AudioSource.PlayClipAtPoint(obj.decide, Vector3.zero);
	}
	/// <summary>
	/// Returns the clip rather than playing it, so the caller picks the AudioSource. The result is
	/// a real null when the table or the slot is missing, just as with the clip_ getters.
	/// </summary>
	public static AudioClip SE決定()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.decide != null ) ? obj.decide : null;
	}
	
	public AudioClip SE戻る音;
	public AudioClip back { get { return SE戻る音; }}
	public static void play_back()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.back != null ) AudioSource.PlayClipAtPoint(obj.back, Vector3.zero);
	}
	public static AudioClip SE戻る()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.back != null ) ? obj.back : null;
	}
	
	public AudioClip SE通常确认音;
	public AudioClip confirm { get { return SE通常确认音; }}
	public static void play_confirm()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.confirm != null ) AudioSource.PlayClipAtPoint(obj.confirm, Vector3.zero);
	}
	public static AudioClip SE通常确认()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.confirm != null ) ? obj.confirm : null;
	}
	
	public AudioClip SE2択プラス音;
	public AudioClip twoChoicePlus { get { return SE2択プラス音; }}
	public static void play_twoChoicePlus()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.twoChoicePlus != null ) AudioSource.PlayClipAtPoint(obj.twoChoicePlus, Vector3.zero);
	}
	public static AudioClip SE2択プラス()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.twoChoicePlus != null ) ? obj.twoChoicePlus : null;
	}
	
	public AudioClip SE2択マイナス音;
	public AudioClip twoChoiceMinus { get { return SE2択マイナス音; }}
	public static void play_twoChoiceMinus()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.twoChoiceMinus != null ) AudioSource.PlayClipAtPoint(obj.twoChoiceMinus, Vector3.zero);
	}
	public static AudioClip SE2択マイナス()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.twoChoiceMinus != null ) ? obj.twoChoiceMinus : null;
	}
	
	public AudioClip Call音;
	public AudioClip call { get { return Call音; }}
	public static void play_call()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.call != null ) AudioSource.PlayClipAtPoint(obj.call, Vector3.zero);
	}
	/// <summary>
	/// Same lookup and null handling as the SE getters above. This getter and the three after it
	/// differ from those only in naming.
	/// </summary>
	public static AudioClip getCall()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.call != null ) ? obj.call : null;
	}
	
	public AudioClip Aimai2音;
	public AudioClip aimai2 { get { return Aimai2音; }}
	public static void play_aimai2()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.aimai2 != null ) AudioSource.PlayClipAtPoint(obj.aimai2, Vector3.zero);
	}
	public static AudioClip getAimai2()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.aimai2 != null ) ? obj.aimai2 : null;
	}
	
	public AudioClip Aimai3音;
	public AudioClip aimai3 { get { return Aimai3音; }}
	public static void play_aimai3()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.aimai3 != null ) AudioSource.PlayClipAtPoint(obj.aimai3, Vector3.zero);
	}
	public static AudioClip getAimai3()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.aimai3 != null ) ? obj.aimai3 : null;
	}
	
	public AudioClip Haretsu音;
	public AudioClip haretsu { get { return Haretsu音; }}
	public static void play_haretsu()
	{
		SoundTable obj = Instance();
		if( obj != null && obj.haretsu != null ) AudioSource.PlayClipAtPoint(obj.haretsu, Vector3.zero);
	}
	public static AudioClip getHaretsu()
	{
		SoundTable obj = Instance();
		return (obj != null && obj.haretsu != null ) ? obj.haretsu : null;
	}
	
	/*------------------------------------
		インターフェース
	------------------------------------*/
	public static void play(AudioClip s)
	{
		// Unity's overloaded == makes a destroyed clip return here just like a null one. This
		// overload does not call Instance(), so it plays a clip the caller already holds without
		// loading the table.
		if( s == null ) return;
		AudioSource.PlayClipAtPoint(s, Vector3.zero);
	}
	
	[NonSerialized]
	private static SoundTable _instance = null;
	/// <summary>
	/// Lazy accessor. The first call loads the "Sounds/SoundTable" resource through
	/// NMHBehaviour.loadResource and caches its SoundTable component in _instance, and later
	/// calls return that cached component. Because Unity overloads == for destroyed objects, a
	/// destroyed instance compares equal to null and triggers a fresh load on the next call. The
	/// chained GetComponent call assumes loadResource returns a non-null object; the null checks in
	/// the play_ and clip_ helpers only cover a missing component, not a missing resource.
	/// </summary>
	public static SoundTable Instance()
	{
		// If the loaded object has no SoundTable component, GetComponent yields null and the cache
		// stays null. Every later call then loads the resource again, and each play_ helper
		// returns silently each time.
		if( _instance == null ) _instance
		= NMHBehaviour.loadResource("Sounds/SoundTable").GetComponent<SoundTable>();
		return _instance;
	}
}
