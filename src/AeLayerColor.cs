/*
 * Three atlas layers that each let SetPosAtlas fill pos_ with the on-screen quad and then draw
 * through Sprite.Disp, using the frame colour with its alpha scaled by the player's Alpha.
 * AeLayerColor multiplies a stored tint into that colour. AeLayerGaugeCircle draws up to four
 * quarter-circle fans into a Mask and then draws the sprite while that mask is open, so Rate fills
 * a circle. AeLayerGaugeMirror crops the quad and its UVs by the gauge rate and draws a flipped
 * copy right after the cropped part.
 */
using UnityEngine;
using Garrimex;
using Sprite = Garrimex.Sprite;

//!-----------------------------------------------------.
//! カラーレイヤー(貼り付け有り).
//!-----------------------------------------------------.
public class AeLayerColor : AeLayerAtlas
{
	ColorEx		col_;		//!< Color値.

	//!-------------------------------------------------.
	//! コンストラクタ.
	//!-------------------------------------------------.
	public	AeLayerColor( Atlas.Texture tex, ColorEx col ) : base( tex ){ col_ = col; }

	//!-------------------------------------------------.
	//! カラー値取得/設定.
	//!-------------------------------------------------.
	public override ColorEx	Color { get{ return col_; }set{ col_ = value; } }

	//!-------------------------------------------------.
	//! 描画処理.
	//!-------------------------------------------------.
	public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
	{
		// With no texture only the position is updated; nothing is drawn.
		if( Tex == null ){
			SetPosNormal( ae, ref dat );
			return;
		}
		SetPosAtlas( ae, ref dat );
		// The alpha cast to byte truncates: frame alpha 200 with Alpha 0.5 gives 100, and the tint
		// is multiplied in after that.
		ColorEx col = col_ * ( new ColorEx( dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a*ae.Alpha) ) );
		Sprite.Disp( Tex, ref pos_, col, Attribute.NORMAL );
	}
}

//!-----------------------------------------------------.
//! ゲージ円レイヤー.
//!-----------------------------------------------------.
public class AeLayerGaugeCircle : AeLayerAtlas
{
	protected float rate_;
	private Atlas.Texture mask_tex_;
	private Position4	pos_rt;
	private Position4	pos_rb;
	private Position4	pos_lb;
	private Position4	pos_lt;
	private Mask mask_;
	
	//!-------------------------------------------------.
	//! コンストラクタ.
	//!-------------------------------------------------.
	public AeLayerGaugeCircle( Atlas.Texture tex, Atlas.Texture mask ) : base( tex ){
		mask_tex_ = mask;
		mask_ = new Mask();

		pos_rt = new Position4( 0, 0, 0, 0);
		pos_rb = new Position4( 0, 0, 0, 0);
		pos_lb = new Position4( 0, 0, 0, 0);
		pos_lt = new Position4( 0, 0, 0, 0);
	}

	/// <summary>
	/// Takes the texture from an existing layer, which must be an AeLayerAtlas; otherwise the
	/// as-cast gives null and reading Tex throws.
	/// </summary>
	public AeLayerGaugeCircle( AeLayer layer, Atlas.Texture mask ) : base( null ){
		Tex = (layer as AeLayerAtlas).Tex;
		mask_tex_ = mask;
		mask_ = new Mask();

		pos_rt = new Position4( 0, 0, 0, 0);
		pos_rb = new Position4( 0, 0, 0, 0);
		pos_lb = new Position4( 0, 0, 0, 0);
		pos_lt = new Position4( 0, 0, 0, 0);
	}

	//!-------------------------------------------------.
	//! 割合設定関数
	//!-------------------------------------------------.
	public float Rate{ get{ return rate_; } set{ if(value>1) rate_ = 1; else if(value<0) rate_ = 0; else rate_ = value; } }

	/*********************************************・
	  * @brief   XY座標計算
	  * @param   len = 半径
	  **********************************************/
	public Position4 BasePosCalc(float len,float rate) {
		// Builds a fan quad for one sector of radius len. Point 0 is at the origin, point 1 is on
		// the x axis, point 3 is at 90*rate degrees and point 2 is halfway between. Rate 0.5 puts
		// point 3 at 45 degrees, (0.707 len, 0.707 len). Rate 0 puts points 1 to 3 on the x axis,
		// which gives an empty quad.
		rate = Mathf.Clamp (rate, 0, 1);
		Position4 _pos = new Position4 ();
		_pos.X0 = 0;
		_pos.Y0 = 0f;
		_pos.X1 = len;
		_pos.Y1 = 0;
		_pos.X2 = len * Mathf.Cos (Mathf.Deg2Rad * (90f * rate / 2f));
		_pos.Y2 = len * Mathf.Sin (Mathf.Deg2Rad * (90f * rate / 2f));
		_pos.X3 = len * Mathf.Cos (Mathf.PI / 2f * rate);
		_pos.Y3 = len * Mathf.Sin (Mathf.PI / 2f * rate);
		return _pos;
	}
	//!-------------------------------------------------.
	//! 描画処理.
	//!-------------------------------------------------.
	public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
	{
		if( Tex == null ){
			return;
		}
		SetPosAtlas( ae, ref dat );
		ColorEx col = new ColorEx( dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a*ae.Alpha) );

		UnityEngine.Vector2 _center;
		_center = new UnityEngine.Vector2 ();
		_center.x = (pos_.X0+((pos_.X1-pos_.X0) / 2f));
		_center.y = (pos_.Y0+((pos_.Y3-pos_.Y0) / 2f));

		UnityEngine.Vector2 _start = new UnityEngine.Vector2 (pos_.X2, pos_.Y2);

		// The radius is the distance from the centre to point 2 of pos_. For a 100 by 100 quad
		// with point 2 at the far corner, that distance is about 70.7, so the fan covers the
		// corners.
		float _len = (_center-_start).magnitude;
		// Scaled so each sector takes a quarter of the rate; each later sector subtracts 1 and
		// BasePosCalc clamps. Rate 0.6 gives 2.4, so the first two sectors are full, the third is
		// 0.4 full and the fourth is empty.
		float _rate = rate_ * 4f;

		Position4 _pos = BasePosCalc (_len, _rate);	
		// Each sector swaps or negates the fan's axes so it starts where the previous one ended:
		// the first ends at (centre.x + len, centre.y), where the second starts, and the fourth
		// ends at the first one's start.
		pos_rt.X0 = _center.x;
		pos_rt.Y0 = _center.y;
		pos_rt.X1 = _center.x + _pos.Y1;
		pos_rt.Y1 = _center.y + _pos.X1;
		pos_rt.X2 = _center.x + _pos.Y2;
		pos_rt.Y2 = _center.y + _pos.X2;
		pos_rt.X3 = _center.x + _pos.Y3;
		pos_rt.Y3 = _center.y + _pos.X3;

		_rate--;
		_pos = BasePosCalc (_len, _rate);	
		pos_rb.X0 = _center.x;
		pos_rb.Y0 = _center.y;
		pos_rb.X1 = _center.x+_pos.X1;
		pos_rb.Y1 = _center.y+_pos.Y1;
		pos_rb.X2 = _center.x + _pos.X2;
		pos_rb.Y2 = _center.y - _pos.Y2;
		pos_rb.X3 = _center.x + _pos.X3;
		pos_rb.Y3 = _center.y - _pos.Y3;

		_rate--;
		_pos = BasePosCalc (_len, _rate);	
		pos_lb.X0 = _center.x;
		pos_lb.Y0 = _center.y;
		pos_lb.X1 = _center.x - _pos.Y1;
		pos_lb.Y1 = _center.y - _pos.X1;
		pos_lb.X2 = _center.x - _pos.Y2;
		pos_lb.Y2 = _center.y - _pos.X2;
		pos_lb.X3 = _center.x - _pos.Y3;
		pos_lb.Y3 = _center.y - _pos.X3;

		_rate--;
		_pos = BasePosCalc (_len, _rate);
		pos_lt.X0 = _center.x;
		pos_lt.Y0 = _center.y;
		pos_lt.X1 = _center.x - _pos.X1;
		pos_lt.Y1 = _center.y + _pos.Y1;
		pos_lt.X2 = _center.x - _pos.X2;
		pos_lt.Y2 = _center.y + _pos.Y2;
		pos_lt.X3 = _center.x - _pos.X3;
		pos_lt.Y3 = _center.y + _pos.Y3;



		// The order matters: the mask is started and cleared, the four quads are drawn into it,
		// and only then is the sprite drawn, before End closes the mask.
		mask_.Start();
		mask_.Clear(1.0f);

		mask_.Disp( mask_tex_, ref pos_rt, false );
		mask_.Disp( mask_tex_, ref pos_rb, false );
		mask_.Disp( mask_tex_, ref pos_lb, false );
		mask_.Disp( mask_tex_, ref pos_lt , false);

		Sprite.Disp( Tex, ref pos_, col, dat.Attr );
		mask_.End();
	}
}

//!-----------------------------------------------------.
//! ミラー反転レイヤー.
//!-----------------------------------------------------.
public class AeLayerGaugeMirror : AeLayerGauge
{
	Position4	mirror_pos_;

	//!-------------------------------------------------.
	//! コンストラクタ.
	//!-------------------------------------------------.
	public AeLayerGaugeMirror( Atlas.Texture tex ) : base( tex ){}

	public AeLayerGaugeMirror( AeLayer layer ) : base( layer ){}

	//!-------------------------------------------------.
	//! 描画処理.
	//!-------------------------------------------------.
	public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
	{
		if( Tex == null ){
			return;
		}
		SetPosAtlas( ae, ref dat );
		ColorEx col = new ColorEx( dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a*ae.Alpha) );
		Position4	uvPos = Tex.Uv;

		// Copied before the crop below, so any coordinate the switch does not set keeps its
		// uncropped value.
		mirror_pos_ = pos_;

		switch( Direction ){
		case 0:
			pos_.X1 = pos_.X2 = pos_.X0 + ( pos_.X2 - pos_.X0 ) * rate_;
			uvPos.X1 = uvPos.X2 = uvPos.X0 + ( uvPos.X2 - uvPos.X0 ) * rate_;

			// The mirror is shifted by the cropped width and has its corner pairs swapped, which
			// flips it. With X0 = X3 = 0, width 100 and rate 0.4, the cropped quad spans 0 to 40
			// and the mirror spans 80 back to 40.
			mirror_pos_.X0 = pos_.X1 + (pos_.X2 - pos_.X0);
			mirror_pos_.X1 = pos_.X0 + (pos_.X2 - pos_.X0);
			mirror_pos_.X2 = pos_.X3 + (pos_.X2 - pos_.X0);
			mirror_pos_.X3 = pos_.X2 + (pos_.X2 - pos_.X0);
			break;
		case 1:
			pos_.Y2 = pos_.Y3 = pos_.Y0 + ( pos_.Y3 - pos_.Y0 ) * rate_;
			uvPos.Y2 = uvPos.Y3 = uvPos.Y0 + ( uvPos.Y3 - uvPos.Y0 ) * rate_;

			mirror_pos_.Y0 = pos_.Y3 + (pos_.Y3 - pos_.Y0);
			mirror_pos_.Y1 = pos_.Y2 + (pos_.Y3 - pos_.Y0);
			mirror_pos_.Y2 = pos_.Y1 + (pos_.Y3 - pos_.Y0);
			mirror_pos_.Y3 = pos_.Y0 + (pos_.Y3 - pos_.Y0);
			break;
		}

		Sprite.Disp( Tex, ref pos_, ref uvPos, col, dat.Attr );
		Sprite.Disp( Tex, ref mirror_pos_, ref uvPos, col, dat.Attr );
	}
}
