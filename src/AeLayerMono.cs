/*
 * Atlas layer that always draws with Attribute.MONOCHROME, ignoring the frame's attribute, using
 * the frame colour with its alpha scaled by the player's Alpha. With no texture it only updates
 * its position through SetPosNormal.
 */
using Garrimex;

//!-----------------------------------------------------.
//! モノクロレイヤー(貼り付け有り).
//!-----------------------------------------------------.
public class AeLayerMono : AeLayerAtlas
{
	//!-------------------------------------------------.
	//! コンストラクタ.
	//!-------------------------------------------------.
	public AeLayerMono( Atlas.Texture tex ) : base( tex ){}

	//!-------------------------------------------------.
	//! 描画処理.
	//!-------------------------------------------------.
	public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
	{
		if( Tex == null ){
			SetPosNormal( ae, ref dat );
			return;
		}
		SetPosAtlas( ae, ref dat );
		ColorEx col = new ColorEx( dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a*ae.Alpha) );
		Sprite.Disp( Tex, ref pos_, col, Attribute.MONOCHROME );
	}
}
