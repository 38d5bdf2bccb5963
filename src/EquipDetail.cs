/*
 * Holds references to three labels, a main slot, a sub window and two buttons, and exposes each
 * through a read-only property that returns its field unchanged.
 */
using System;
using SysaTra;

[System.Serializable]
public class EquipDetail : NMHBehaviour
{
	/// <summary>
	/// Nothing in this class assigns these fields, so each property returns null until they are set
	/// elsewhere.
	/// </summary>
	public NMHLabel		メイン装備タイトルテキスト;
	public WindowChild	メイン装備表示;
	public WindowRoot	サブ装備表示ウィンドウ;
	public WindowChild.Button 自動ボタン;
	public WindowChild.Button 全て外すボタン;
	public NMHLabel		タイトルテキスト;
	public NMHLabel		サブタイトルテキスト;
	
	/// <summary>
	/// Read-only accessors over the inspector fields above.
	/// </summary>
	public NMHLabel		MainTitle	 { get { return メイン装備タイトルテキスト; } }
	public WindowChild	MainSlot	 { get { return メイン装備表示; } }
	public WindowRoot	SubWindow	 { get { return サブ装備表示ウィンドウ; } }
	public WindowChild.Button
		AutoButton	 { get { return 自動ボタン; } }
	public WindowChild.Button
		UnequipAllButton	 { get { return 全て外すボタン; } }
	public NMHLabel		Title		 { get { return タイトルテキスト; } }
	public NMHLabel		Subtitle	 { get { return サブタイトルテキスト; } }
}
