/*
 * On Awake builds two windows through WindowRoot.Create and fills them with ITEM, FRIEND and TEXT
 * children whose button callbacks print labels or parameters. The first window gets two children
 * of each kind; the second, created at depth 100, gets two text children, and the last one's
 * button clears that window's children.
 */
using UnityEngine;

[System.Serializable]
public class WindowTest : NMHBehaviour {

	public void Awake() {
		WindowRoot win;
		win = WindowRoot.Create();
		win.Title = "win title";
		win.Y = 300;
		win.Height = 400;
		for( int a=0; a<2; ++a ) {
			// Copied each pass because all closures of a for loop share the one loop variable;
			// without the copy every delegate would print the final value.
			int c = a;	// child id
			WindowChild child = win.newChild( WindowChild.CType.ITEM );
			child.setTitle( "c"+a+" title" );
			child.setSubTitle( "c"+a+" subtitle" );
			child.setBodyText( "c"+a+" body text\nc"+a+" body text 2" );
			child.setButton( 0, "c"+a+"b0", delegate( System.Object p ) {
				print( "c"+c+"b0" );
			});
			child.setIconButton( "icon"+a, delegate( System.Object p ) {
				print( "icon"+c+" param="+p );
			});
			child.setBodyButton( "body"+a, delegate( System.Object p ) {
				print( "body"+c+" param="+p );
			});
		}
		for( int ch=2; ch<4; ++ch ) {
			int f = ch;	// friend id
			WindowChild win_ff = win.newChild( WindowChild.CType.FRIEND );
			win_ff.setTitle( "f"+f+" title" );
			win_ff.setSubTitle( "f"+f+" subtitle" );
			win_ff.setBodyText( "f"+f+" body text\nf"+f+" body text 2" );
			win_ff.setButton( 0, "f"+f+"b0", delegate( System.Object p ) {
				print( "f"+f+"b0" );
			});
			win_ff.setButton( 1, "f"+f+"b1", delegate( System.Object p ) {
				print( "f"+f+"b1" );
			});
			win_ff.setButton( 2, "f"+f+"b2", delegate( System.Object p ) {
				print( "f"+f+"b2" );
			});
			win_ff.setIconButton( "ficon"+f, delegate( System.Object p ) {
				print( "ficon"+f+" param="+p );
			});
			win_ff.setBodyButton( "fbody"+f, delegate( System.Object p ) {
				print( "fbody"+f+" param="+p );
			});
		}
		for( int ct=4; ct<6; ++ct ) {
			WindowChild win_tt = win.newChild( WindowChild.CType.TEXT );
			int tt = ct;	// text id
			win_tt.setButton( 0, "t"+tt, "tparam"+tt, delegate( System.Object p ) {
					print( p );
			});
		}
		win = WindowRoot.Create(100);	// depth = 100
		win.Title = "win title 2";
		win.Y = -200;
		win.Height = 200;
		WindowChild win_tt2 = win.newChild( WindowChild.CType.TEXT );
		win_tt2.setButton( 0, "t0", "tparam0", delegate( System.Object p ) {
			print( p );
		});
		win_tt2 = win.newChild( WindowChild.CType.TEXT );
		win_tt2.setButton( 0, "t1", "tparam1", delegate( System.Object p ) {
			// Captures win, which now refers to the second window and is not reassigned, so this
			// button empties that window rather than the first.
			win.removeChildren();
		});
	}
}
