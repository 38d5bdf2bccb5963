/*
 * Holds the scene references for a screen with a main item position, a sub window, four text
 * labels and one button, and exposes them through read-only properties. Each text setter writes
 * its label and returns without effect when that label is unassigned, so callers need not check
 * first.
 */
using UnityEngine;

[System.Serializable]
public class CompositTop : NMHBehaviour {
	
	public Transform 			メイン装備表示位置					   ;
	public WindowRoot			サブ装備表示ウィンドウ				   ;
	public NMHLabel				タイトルテキスト					   ;
	public NMHLabel				サブタイトルテキスト				   ;
	public NMHLabel				サブ装備タイトルテキスト				;
	public NMHLabel				サブ装備さぶタイトルテキスト			   ;
	public WindowChild.Button	合成ボタン							;
	
	
	
	public void setTitleText(string s)
	{
		if ( Title == null ) return;
		Title.text = s;
	}
	public void setSubtitleText(string s)
	{
		if ( Subtitle == null ) return;
		Subtitle.text = s;
	}

	public void setSubWindowTitle(string s)
	{
		if ( SubWindowTitle == null ) return;
		SubWindowTitle.text = s;
	}
	
	public void setSubWindowSubTitle(string s)
	{
		if ( SubWindowSubTitle == null ) return;
		SubWindowSubTitle.text = s;
	}


	
	/// <summary>
	/// Each property returns its serialized field unchanged; the fields themselves are set in the
	/// inspector or directly through their public declarations.
	/// </summary>
	public Transform 			MainItemPos						{ get { return メイン装備表示位置;					} }
	public WindowRoot			SubWindow						{ get { return サブ装備表示ウィンドウ;				} }
	public NMHLabel				Title							{ get { return タイトルテキスト;						} }
	public NMHLabel				Subtitle						{ get { return サブタイトルテキスト;					} }
	public NMHLabel				SubWindowTitle					{ get { return サブ装備タイトルテキスト;				} }
	public NMHLabel				SubWindowSubTitle				{ get { return サブ装備さぶタイトルテキスト;			} }
	public WindowChild.Button	CompositButton					{ get { return 合成ボタン;							} }

		

	
}
