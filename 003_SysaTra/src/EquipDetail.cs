using System;
using SysaTra;

[System.Serializable]
public class EquipDetail : BRARITIXBehaviour
{
	public BRARITIXLabel		メイン装備タイトルテキスト;
	public WindowChild	メイン装備表示;
	public WindowRoot	サブ装備表示ウィンドウ;
	public WindowChild.Button 自動ボタン;
	public WindowChild.Button 全て外すボタン;
	public BRARITIXLabel		タイトルテキスト;
	public BRARITIXLabel		サブタイトルテキスト;
	
	/// <summary>
	/// Read-only accessors over the inspector fields above.
	/// </summary>
	public BRARITIXLabel		MainTitle	 { get { return メイン装備タイトルテキスト; } }
	public WindowChild	MainSlot	 { get { return メイン装備表示; } }
	public WindowRoot	SubWindow	 { get { return サブ装備表示ウィンドウ; } }
	public WindowChild.Button
		AutoButton	 { get { return 自動ボタン; } }
	public WindowChild.Button
		UnequipAllButton	 { get { return 全て外すボタン; } }
	public BRARITIXLabel		Title		 { get { return タイトルテキスト; } }
	public BRARITIXLabel		Subtitle	 { get { return サブタイトルテキスト; } }
}
