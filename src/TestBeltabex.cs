/*
 * Shows a "Now Loading..." message box and loads a script through ScriptPlayer. Once the loader is
 * idle and the script is ready, it reads from the start of the data an ASCII header, a label count
 * and that many ints, and shows them in the box.
 */
using UnityEngine;
using Garrimex;

public class TestBeltabex : BaseScene {
	private ScriptPlayer	scr_player;
	private bool			bInit = true;
	
	// ---------------------------------------------------------
	private void		Start () {
		MessageBox.Create( MessageBox.STYLE.TEXT_OK );
		MessageBox.Text = "Now Loading...";
		MessageBox.Disp( true );
		scr_player = new ScriptPlayer( "Script/Tutorial" );
		
		Garrimex.Fade.In( 0.5f );
	}
	
	public override void	OnDestroy () {
		if ( scr_player!=null ) {
			scr_player.Clear();
			scr_player = null;
		}
		// The script player is cleared before the message box and all loaded resources are
		// released.
		MessageBox.Delete();
		BaseLoader.ClearAll( true );
		base.OnDestroy ();
	}
	
	// ---------------------------------------------------------
	public override void	UpdateMain () {
		// bInit makes the parse run once. Pos is reset to 0 so reading starts at the header.
		if ( bInit && !BaseLoader.IsBusy && scr_player!=null && scr_player.IsReady ) {
			scr_player.Data.Pos = 0;
			string		str;
			string		sHeader;
			int			nLen;

			// Reads must follow the data layout in order: header string, then count, then the
			// labels.
			sHeader = scr_player.Data.GetStringAscii();
			nLen = scr_player.Data.GetInt();
			str =	"HEADER=" + sHeader + "\n"
				+	"LABEL LEN=" + nLen + "\n";
			
			for ( int i=0; i<nLen; ++i ) {
				str +=	"LABEL[" + i + "]=" + scr_player.Data.GetInt() + "\n";
			}
			
			MessageBox.Text = str;
			bInit = false;
		}
	}
	
	private void OnGUI () {

	}
}
