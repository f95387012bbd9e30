/*
 * Emits and draws 2D particles for an AePlayer layer, holding them in a ring buffer from start_
 * (oldest) to end_ (one past newest). Each Disp runs Update once per frame reported by
 * Garrimex.Sys.UnscaledDeltaFrame, which ages live particles and spawns new ones from the frame
 * data. It then records the player position and attribute with Set and draws. The fade number
 * given to the constructor fixes how alpha changes over each particle's life.
 */
namespace Garrimex
{
	//C++ ChAeLayerParticle
	//パーティクル発生レイヤー
	class AeLayerParticle : AeLayer
	{
		DrawParticle draw_;

		public AeLayerParticle( int buf_size, int tex_no, int fade )
		{
			draw_ = new DrawParticle( buf_size, AeParticleData.Tex[tex_no], fade );
		}

		public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
		{
			// A count of 0 leaves the particles unchanged for this draw, and a count of 3 advances
			// them three steps before drawing once.
			for( int i = Garrimex.Sys.UnscaledDeltaFrame; i > 0; i-- ) {
				draw_.Update( ae, ref dat );
			}
			draw_.Set( ae.X, ae.Y, dat.Attr );
			draw_.Disp();
		}

		public override void Reset()
		{
			draw_.Reset();
		}

		class DrawParticle : DrawParticleBase
		{
			Particle[] list_;

			float bfo_x_, bfo_y_;

			FadeFunc fade_func_;

			public DrawParticle( int buf_size, UnityEngine.Texture tex, int fade ) : base( buf_size, tex )
			{
				list_ = new Particle[buf_size];

				// Each curve maps life progress rate (0 at birth, 1 at death) to an alpha factor:
				// 0 and 5 keep full alpha, 1 and 2 fade out, and 3 fades in.
				switch( fade ) {
					case 0:
						fade_func_ = delegate ( float rate ) { return 1.0f; };
						break;
					case 1:
						fade_func_ = delegate ( float rate ) { return 1.0f - rate * rate; };
						break;
					case 2:
						fade_func_ = delegate ( float rate ) { return 1.0f - rate; };
						break;
					case 3:
						fade_func_ = delegate ( float rate ) { return rate; };
						break;
					case 4:
						// Trapezoid curve that ramps up over the first quarter, holds, then ramps
						// down over the last quarter. For example, rate 0.1 gives 0.4, 0.5 gives 1
						// and 0.9 gives 0.4.
						fade_func_ = delegate ( float rate )
						{
							if( rate < 0.25f ) {
								rate *= 4.0f;
							} else if( rate < 0.75f ) {
								rate = 1.0f;
							} else {
								rate = ( 1.0f - rate ) * 4.0f;
							}
							return rate;
						};
						break;
					case 5:     //通常
						fade_func_ = delegate ( float rate ) { return 1.0f; };
						break;
				}
			}

			public void Update( AePlayer ae, ref AePlayer.FrameData dat )
			{
				float alpha = (int)dat.Color.a * ( 1.0f / 255.0f ) * ae.Alpha;

				// Steps from the newest particle back to start_, aging each one; start_ == end_
				// means the buffer is empty.
				if( start_ != end_ ) {
					int i = end_;
					for(;;) {
						i = ( i - 1 ) & and_;
						list_[i].life -= list_[i].liferate;
						float rate = 1.0f - list_[i].life;
						list_[i].x += list_[i].ax;
						list_[i].y += list_[i].ay;
						list_[i].ay -= list_[i].gravity;
						// Size and RGB move linearly from the birth value (the _add fields) by the
						// stored difference (the _mul fields). A red channel going from 1 to 0
						// reads 0.5 at rate 0.5.
						list_[i].size = list_[i].size_add + list_[i].size_mul * rate;
						list_[i].color.r = list_[i].color_r_add + list_[i].color_r_mul * rate;
						list_[i].color.g = list_[i].color_g_add + list_[i].color_g_mul * rate;
						list_[i].color.b = list_[i].color_b_add + list_[i].color_b_mul * rate;
						list_[i].color.a = alpha * fade_func_( rate );

						if( i == start_ ) { break; }
					}
					// Drops only expired particles at the oldest end. A faster-dying particle
					// behind a live older one stays in the buffer, which is why Particle.Draw
					// skips negative life.
					while( list_[start_].life < 0.0f ) {
						start_ = ( start_ + 1 ) & and_;
						if( start_ == end_ ) { break; }
					}
				}

				float px = ( ae.Flip & Flip.H ) == 0 ? dat.XZ : -dat.XZ;
				float py = ( ae.Flip & Flip.V ) == 0 ? dat.XW : -dat.XW;
				// rate_ carries fractional emission between calls. With XX = 0.25 the loop spawns
				// at rate_ 0, 0.25, 0.5 and 0.75, spreading four particles along the path from
				// last call's position to this one. With XX = 2.5 a particle appears only every
				// few calls.
				if( dat.XX > 0.0f ) {
					while( rate_ < 1.0f ) {
						short rotation = (short)UnityEngine.Random.Range( 0, 65536 );
						float r = UnityEngine.Random.value;
						// 1 - u*u biases the radius toward 1, so more particles start near the rim
						// of the YX by YY ellipse; u = 0.5 gives 0.75.
						r = 1.0f - r * r;
						list_[end_].x = ( px - bfo_x_ ) * rate_ + bfo_x_ + Garrimex.Math.Cos( rotation ) * r * dat.YX;
						list_[end_].y = ( py - bfo_y_ ) * rate_ + bfo_y_ + Garrimex.Math.Sin( rotation ) * r * dat.YY;
						float size = UnityEngine.Random.Range( 1.0f - dat.WZ, 1.0f + dat.WZ );
						list_[end_].size = list_[end_].size_add = size * dat.WX;
						list_[end_].size_mul = size * dat.WY;
						rotation = (short)UnityEngine.Random.Range( 0, 65536 );
						// The speed factor is a sine, so it can be negative before YZ scales it.
						r = Garrimex.Math.Sin( (short)UnityEngine.Random.Range( 0, 65536 ) );
						list_[end_].ax = Garrimex.Math.Cos( rotation ) * r * dat.YZ;
						list_[end_].ay = Garrimex.Math.Sin( rotation ) * r * dat.YZ;
						list_[end_].gravity = dat.YW;
						list_[end_].life = 1.0f;
						list_[end_].liferate = dat.XY;
						list_[end_].color.r = dat.Color.r * ( 1.0f / 255.0f );
						list_[end_].color.g = dat.Color.g * ( 1.0f / 255.0f );
						list_[end_].color.b = dat.Color.b * ( 1.0f / 255.0f );
						list_[end_].color.a = alpha * fade_func_( 0.0f );
						list_[end_].color_r_add = list_[end_].color.r;
						list_[end_].color_g_add = list_[end_].color.g;
						list_[end_].color_b_add = list_[end_].color.b;
						list_[end_].color_r_mul = dat.Color2.r * ( 1.0f / 255.0f ) - list_[end_].color.r;
						list_[end_].color_g_mul = dat.Color2.g * ( 1.0f / 255.0f ) - list_[end_].color.g;
						list_[end_].color_b_mul = dat.Color2.b * ( 1.0f / 255.0f ) - list_[end_].color.b;
						rate_ += dat.XX;
						end_ = ( end_ + 1 ) & and_;
					}
					rate_--;
				}

				bfo_x_ = px;
				bfo_y_ = py;
			}

			public override void Draw()
			{
				SetMaterial( Graphic.MatTable[(int)attr_], tex_, pass_ );

				// Draws newest to oldest, and an empty buffer draws nothing.
				for( int i = end_; i != start_; ) {
					i = ( i - 1 ) & and_;
					list_[i].Draw( aex_, aey_ );
				} 
			}

			struct Particle
			{
				public float x;
				public float y;
				public float size;
				public UnityEngine.Color color;
				public float size_mul;
				public float size_add;
				public float ax;
				public float ay;
				public float gravity;
				public float life;                 // 1.0f..0.0f
				public float liferate;
				public float color_r_add;
				public float color_r_mul;
				public float color_g_add;
				public float color_g_mul;
				public float color_b_add;
				public float color_b_mul;

				public void Draw( float aex, float aey )
				{
					// Draws a quad of half-width size centred on the particle plus the player
					// offset, at z 0.
					if( life >= 0.0f ) {
						UnityEngine.GL.Color( color );
						float x = this.x + aex;
						float y = this.y + aey;
						UnityEngine.GL.TexCoord2( 0.0f, 0.0f );
						UnityEngine.GL.Vertex3( x - size, y - size, 0.0f );
						UnityEngine.GL.TexCoord2( 1.0f, 0.0f );
						UnityEngine.GL.Vertex3( x + size, y - size, 0.0f );
						UnityEngine.GL.TexCoord2( 1.0f, 1.0f );
						UnityEngine.GL.Vertex3( x + size, y + size, 0.0f );
						UnityEngine.GL.TexCoord2( 0.0f, 1.0f );
						UnityEngine.GL.Vertex3( x - size, y + size, 0.0f );
					}
				}
			}
		}
	}
}
