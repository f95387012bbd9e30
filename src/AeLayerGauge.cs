/*
 * Draws an atlas layer as a gauge. After SetPosAtlas builds the quad, Disp moves one edge of both
 * the screen quad and the texture UVs by the fraction Rate, so the image is cut off rather than
 * squeezed. Direction 0 crops horizontally and Direction 1 vertically. IsReverse keeps the
 * opposite edge fixed. Any other Direction value draws the full quad.
 */
using UnityEngine;
using Garrimex;

public class AeLayerGauge : Garrimex.AeLayerAtlas
{
	protected float rate_;
	public int		Direction;
	public bool		IsReverse;

	public AeLayerGauge( Atlas.Texture tex ) : base( tex ) {}
	public AeLayerGauge( AeLayer layer ) : base( null ) {
		Tex = ( layer as AeLayerAtlas ).Tex;
	}

	public float Rate {
		get { return rate_; }
		// Clamps to the range 0 to 1, so Disp never draws past the full quad; for example, 1.5
		// becomes 1.
		set {
			if( value > 1f ) {
				rate_ = 1f;
			} else if( value < 0f ) {
				rate_ = 0f;
			} else {
				rate_ = value;
			}
		}
	}

	public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
	{
		if( Tex == null ) { return; }

		SetPosAtlas( ae, ref dat );

		Garrimex.ColorEx col = new ColorEx( dat.Color.r, dat.Color.g, dat.Color.b, (byte)( dat.Color.a * ae.Alpha ) );
		Garrimex.Position4 uv = Tex.Uv;
		if( IsReverse == false ) {
			switch( Direction ) {
			case 0:
				// Keeps the X0 side and moves the X1/X2 side: X0 0, X2 200 and rate 0.25 give X1 =
				// X2 = 50.
				pos_.X1 = pos_.X2 = pos_.X0 + ( ( pos_.X2 - pos_.X0 ) * rate_ );
				uv.X1 = uv.X2 = uv.X0 + ( ( uv.X2 - uv.X0 ) * rate_ );
				break;
			case 1:
				pos_.Y2 = pos_.Y3 = pos_.Y0 + ( ( pos_.Y3 - pos_.Y0 ) * rate_ );
				uv.Y2 = uv.Y3 = uv.Y0 + ( ( uv.Y3 - uv.Y0 ) * rate_ );
				break;
			}
		} else {
			switch( Direction ) {
			case 0:
				pos_.X0 = pos_.X3 = pos_.X1 - ( ( pos_.X1 - pos_.X0 ) * rate_ );
				uv.X0 = uv.X3 = uv.X1 - ( (uv.X1 - uv.X0 ) * rate_ );
				break;
			case 1:
				pos_.Y0 = pos_.Y1 = pos_.Y3 - ( ( pos_.Y3 - pos_.Y0 ) * rate_ );
				uv.Y0 = uv.Y1 = uv.Y3 - ( ( uv.Y3 - uv.Y0 ) * rate_ );
				break;
			}
		}
		Garrimex.Sprite.Disp ( Tex, ref pos_, ref uv, col, dat.Attr );
	}
}
