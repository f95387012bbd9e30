/*
 * Emits and draws particles with depth for an AePlayer layer, using the same ring buffer and
 * fractional emission as the 2D layer but with 3D velocity, a constant gravity vector and a fixed
 * alpha curve. The constructor picks one of three drawers: a plain texture, a still atlas entry,
 * or an atlas entry animated across consecutive entries. Disp steps the simulation once per frame
 * reported by Garrimex.Sys.UnscaledDeltaFrame through the virtual Set(ae, dat). It then records
 * the player position and attribute and draws.
 */
namespace Garrimex
{
	//C++ ChAeLayerParticle3d
	class AeLayerParticle3d : AeLayer
	{
		DrawParticle draw_;

		//コンストラクター引数で設定
		public AeLayerParticle3d(int buf_size, int tex_no, UnityEngine.Vector3 gravity )
		{
			draw_ = new DrawParticle( buf_size, AeParticleData.Tex[tex_no], gravity );
		}

		public AeLayerParticle3d(int buf_size, Atlas atlas, int tex_no, int anime_size, int anime_frame, UnityEngine.Vector3 gravity )
		{
			// Animation needs at least two frames, so an anime_size of 0 or 1 uses the still atlas
			// drawer.
			if( anime_size >= 2 ) {
				draw_ = new DrawParticleAtlasAnime( buf_size, atlas, tex_no, anime_size, anime_frame, gravity );
			} else {
				draw_ = new DrawParticleAtlas( buf_size, atlas, tex_no, gravity );
			}
		}

		//セットオブジェクトとドロー
		public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
		{
			for( int i = Garrimex.Sys.UnscaledDeltaFrame; i > 0; i-- ) {
				// This overload runs one simulation step, while the three-argument Set below only
				// records where to draw.
				draw_.Set( ae, ref dat );
			}
			draw_.Set( ae.X, ae.Y, dat.Attr );
			draw_.Disp();
		}

		//リセット
		public override void Reset()
		{
			draw_.Reset();
		}

		class DrawParticle : DrawParticleBase
		{
			protected Particle[] list_;

			protected float bfo_x_, bfo_y_, bfo_z_;

            protected UnityEngine.Vector3 gravity_;

			public DrawParticle(int buf_size, UnityEngine.Texture tex, UnityEngine.Vector3 gravity ) : base( buf_size, tex )
			{
				list_ = new Particle[buf_size];
                gravity_ = gravity;
			}

			public virtual void Set( AePlayer ae, ref AePlayer.FrameData dat )
			{
				float alpha = (int)dat.Color.a * ( 1.0f / 255.0f ) * ae.Alpha;

				if( start_ != end_ ) {
					int i = end_;
					for(;;) {
						i = ( i - 1 ) & and_;
						list_[i].life -= list_[i].liferate;
						float rate = 1.0f - list_[i].life;
						list_[i].x += list_[i].ax;
						list_[i].y += list_[i].ay;
						list_[i].z += list_[i].az;
						// Gravity is added to velocity after the position moves, so it shows in
						// the position one step later.
						list_[i].ax += gravity_.x;
						list_[i].ay += gravity_.y;
						list_[i].az += gravity_.z;
						list_[i].size = list_[i].size_add + list_[i].size_mul * rate;
						list_[i].color.r = list_[i].color_r_add + list_[i].color_r_mul * rate;
						list_[i].color.g = list_[i].color_g_add + list_[i].color_g_mul * rate;
						list_[i].color.b = list_[i].color_b_add + list_[i].color_b_mul * rate;
						// Alpha follows a fixed trapezoid: it is full between a quarter and three
						// quarters of life and ramps linearly at both ends.
						if( rate < 0.25f ) {
							rate *= 4.0f;
						} else if( rate < 0.75f ) {
							rate = 1.0f;
						} else {
							rate = ( 1.0f - rate ) * 4.0f;
						}
						list_[i].color.a = alpha * rate;

						if( i == start_ ) { break; }
					}
					while( list_[start_].life < 0.0f ) {
						start_ = ( start_ + 1 ) & and_;
						if( start_ == end_ ) { break; }
					}
				}

				float px = ( ae.Flip & Flip.H ) == 0 ? dat.XZ : -dat.XZ;//y軸の反転
				float py = ( ae.Flip & Flip.V ) == 0 ? dat.XW : -dat.XW;//x軸の反転
				// Depth comes from YX and is not mirrored by the flip flags.
				float pz = dat.YX;
				
				if( dat.XX > 0.0f ) {
					while( rate_ < 1.0f ) {
						// ar in [-1, 1] gives the depth offset directly, and r2, derived from ar,
						// scales the x and y parts. One random pair therefore sets all three axes,
						// and the same r, r1 and ar give the launch direction at speed WX.
						float ar = UnityEngine.Random.Range( -1.0f, 1.0f );
						float r2 = Garrimex.Math.Cos( (short)( ar * 16384.0f ) );
						short rotation = (short)UnityEngine.Random.Range( 0, 65536 );
						float r = Garrimex.Math.Cos(rotation) * r2;
						float r1 = Garrimex.Math.Sin(rotation) * r2;
						list_[end_].x = ( px - bfo_x_ ) * rate_ + bfo_x_ + r * dat.YY;      //プレイヤーからのx
						list_[end_].y = ( py - bfo_y_ ) * rate_ + bfo_y_ + r1 * dat.YZ;     //プレイヤーからのy
						list_[end_].z = ( pz - bfo_z_ ) * rate_ + bfo_z_ + ar * dat.YW;     //プレイヤーからのz
						// The size factor is random within 1 ± WW; WY sets the birth size and WZ
						// the growth reached at end of life.
						float size = UnityEngine.Random.Range( 1.0f - dat.WW, 1.0f + dat.WW );
						list_[end_].size = list_[end_].size_add = size * dat.WY;
						list_[end_].size_mul = size * dat.WZ;
						list_[end_].ax = r * dat.WX;
						list_[end_].ay = r1 * dat.WX;
						list_[end_].az = ar * dat.WX;
						list_[end_].life = 1.0f;
						list_[end_].liferate = dat.XY;
						list_[end_].color.r = dat.Color.r * ( 1.0f / 255.0f );
						list_[end_].color.g = dat.Color.g * ( 1.0f / 255.0f );
						list_[end_].color.b = dat.Color.b * ( 1.0f / 255.0f );
						// Particles start invisible, and the fade on the next step raises alpha.
						list_[end_].color.a = 0.0f;
						list_[end_].color_r_add = list_[end_].color.r;
						list_[end_].color_g_add = list_[end_].color.g;
						list_[end_].color_b_add = list_[end_].color.b;
						list_[end_].color_r_mul = dat.Color2.r * (1.0f / 255.0f ) - list_[end_].color.r;
						list_[end_].color_g_mul = dat.Color2.g * (1.0f / 255.0f ) - list_[end_].color.g;
						list_[end_].color_b_mul = dat.Color2.b * (1.0f / 255.0f ) - list_[end_].color.b;
						// Clears the animation state, since the slot may still hold an earlier
						// particle's frame.
						list_[end_].anime_no = list_[end_].anime_frame = 0;
						rate_ += dat.XX;
						end_ = ( end_ + 1 ) & and_;
					}
					rate_--;
				}

				bfo_x_ = px;
				bfo_y_ = py;
				bfo_z_ = pz;
			}

			public override void Draw()
			{
				// Checks for an empty buffer first because the loop body runs at least once. It
				// uses pass 3 rather than pass_.
				if( end_ != start_ ) {
					SetMaterial( Graphic.MatTable[(int)attr_], tex_, 3 );
					for( int i = end_; ; ) {
						i = ( i - 1 ) & and_;
						list_[i].Draw( aex_, aey_ );
						if( i == start_ ) { break; }
					}
				}
			}

			protected struct Particle
			{
				public float x;
				public float y;
				public float z;
				public float size;
				public UnityEngine.Color color;
				public float size_mul;
				public float size_add;
				public float ax;
				public float ay;
				public float az;
				public float life;                 // 1.0f..0.0f
				public float liferate;
				public float color_r_add;
				public float color_r_mul;
				public float color_g_add;
				public float color_g_mul;
				public float color_b_add;
				public float color_b_mul;
				public int anime_no;
				public int anime_frame;

				public void Draw( float aex, float aey )
				{
					if( life >= 0.0f ) {
						UnityEngine.GL.Color( color );
						float x = this.x + aex;
						float y = this.y + aey;
						UnityEngine.GL.TexCoord2( 0.0f, 0.0f );
						UnityEngine.GL.Vertex3( x - size, y - size, z );
						UnityEngine.GL.TexCoord2( 1.0f, 0.0f );
						UnityEngine.GL.Vertex3( x + size, y - size, z );
						UnityEngine.GL.TexCoord2( 1.0f, 1.0f );
						UnityEngine.GL.Vertex3( x + size, y + size, z );
						UnityEngine.GL.TexCoord2( 0.0f, 1.0f );
						UnityEngine.GL.Vertex3( x - size, y + size, z );
					}
				}

				/// <summary>
				/// Draws the same quad as the other overload, but takes the texture coordinates of
				/// its four corners from an atlas entry.
				/// </summary>
				public void Draw( float aex, float aey, ref Position4 uv )
				{
					    if( life >= 0.0f ) {
						UnityEngine.GL.Color( color );
						float x = this.x + aex;
						float y = this.y + aey;
						UnityEngine.GL.TexCoord2( uv.X0, uv.Y0 );
						UnityEngine.GL.Vertex3( x - size, y - size, z );
						UnityEngine.GL.TexCoord2( uv.X1, uv.Y1 );
						UnityEngine.GL.Vertex3( x + size, y - size, z );
						UnityEngine.GL.TexCoord2( uv.X2, uv.Y2 );
						UnityEngine.GL.Vertex3( x + size, y + size, z );
						UnityEngine.GL.TexCoord2( uv.X3, uv.Y3 );
						UnityEngine.GL.Vertex3( x - size, y + size, z );
					}
				}
			}
		}

		//パーティクルのドロー
		class DrawParticleAtlas : DrawParticle
		{
			protected Atlas atlas_;
			protected int tex_no_;

			/// <summary>
			/// The base texture is this atlas entry's texture, and the entry's UVs are applied per
			/// quad when drawing.
			/// </summary>
			public DrawParticleAtlas( int buf_size, Atlas atlas, int tex_no, UnityEngine.Vector3 gravity ) : base( buf_size, atlas[tex_no].Tex, gravity )
			{
				atlas_ = atlas;
				tex_no_ = tex_no;
			}

			public override void Draw()
			{
				if( end_ != start_ ) {
					SetMaterial( Graphic.MatTable[(int)attr_], tex_, 3 );
					for( int i = end_; ; ) {
						i = ( i - 1 ) & and_;
						list_[i].Draw( aex_, aey_, ref atlas_[tex_no_].Uv );
						if( i == start_ ) { break; }
					}
				}
			}
		}

		class DrawParticleAtlasAnime : DrawParticleAtlas
		{
			private int anime_size_;
			private int anime_frame_;

			public DrawParticleAtlasAnime( int buf_size, Atlas atlas, int tex_no, int anime_size, int anime_frame, UnityEngine.Vector3 gravity ) : base( buf_size, atlas, tex_no, gravity )
			{
				anime_size_ = anime_size;
				anime_frame_ = anime_frame;
			}

			/// <summary>
			/// Runs the base step first, so particles just spawned with frame 0 are advanced in the
			/// same step. Every anime_frame_ steps, anime_no advances and wraps at anime_size_.
			/// With anime_frame_ 3 and anime_size_ 4, it cycles 0 to 3 and changes every third
			/// step.
			/// </summary>
			public override void Set( AePlayer ae, ref AePlayer.FrameData dat )
			{
				base.Set( ae, ref dat );

				if( end_ != start_ ) {
					int i = end_;
					for(;;) {
						i = ( i - 1 ) & and_;
						list_[i].anime_frame++;
						if( list_[i].anime_frame >= anime_frame_ ) {
							list_[i].anime_frame = 0;
							list_[i].anime_no++;
							if( list_[i].anime_no >= anime_size_ ) {
								list_[i].anime_no = 0;
							}
						}
						if( i == start_ ) { break; }
					}
				}
			}

			public override void Draw()
			{
				if( end_ != start_ ) {
					SetMaterial( Graphic.MatTable[(int)attr_], tex_, 3 );
					for( int i = end_; ; ) {
						i = ( i - 1 ) & and_;
						// Atlas entries tex_no_ through tex_no_ + anime_size_ - 1 must exist as
						// consecutive frames.
						list_[i].Draw( aex_, aey_, ref atlas_[tex_no_ + list_[i].anime_no].Uv );
						if( i == start_ ) { break; }
					}
				}
			}
		}
	}
}
