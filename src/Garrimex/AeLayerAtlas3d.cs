/*
 * Draws an atlas sprite as a mesh with depth. SetPosAtlas3d reuses the 2D corner math for x and y,
 * adds a z per corner, and fills the vertex and UV buffers. Disp copies those buffers into one
 * Mesh and calls draw_.Disp. The private DrawObject3d's Draw reads this layer's mesh_, attr_ and
 * Tex as they stood after the last Disp. ZTest forwards to that object's flag, and Anime3d adds
 * frame cycling on top.
 */
using UnityEngine;

namespace Garrimex
{
	public class AeLayerAtlas3d : AeLayerAtlas
	{
		private class DrawObject3d : DrawObject
		{
			public bool ZTest = true;
			private AeLayerAtlas3d obj_;
			public DrawObject3d(AeLayerAtlas3d obj)
			{
				obj_ = obj;
				this.ZTest = true;
			}
			public override void Draw()
			{
				// ZTest selects a pass value of 3 or 0. When the entry has a separate TexA, 4 is
				// OR'ed in and TexA is passed as the second texture.
				int ztest_on_off = ZTest ? 3 : 0;
				if (obj_.Tex.TexA != null)
				{
					SetMaterialMesh(Graphic.MatTable[(int)this.obj_.attr_], this.obj_.Tex.Tex, this.obj_.Tex.TexA, ztest_on_off | 4);
				}
				else
				{
					SetMaterialMesh(Graphic.MatTable[(int)this.obj_.attr_], this.obj_.Tex.Tex, null, ztest_on_off);
				}

				UnityEngine.Graphics.DrawMeshNow(obj_.mesh_, Matrix4x4.identity);
			}
		}

		private DrawObject3d draw_;
		/// <summary>
		/// Two triangles, 0-2-1 and 0-3-2, cover the quad in the corner order that SetPosAtlas
		/// writes.
		/// </summary>
		private static readonly int[] index_ = new int[6] { 0, 2, 1, 0, 3, 2 };
		private Vector3[] vert_ = new Vector3[4];
		private Vector2[] uv_ = new Vector2[4];
		private Color32[] col_ = new Color32[4];
		private Attribute attr_;
		private Mesh mesh_;

		public AeLayerAtlas3d(Atlas.Texture tex = null)
			: base(tex)
		{
			draw_ = new DrawObject3d(this);
		}

		public override bool ZTest
		{
			get
			{
				return draw_.ZTest;
			}
			set
			{
				draw_.ZTest = value;
			}
		}

		/// <summary>
		/// 表示
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
		{
			if (Tex != null)
			{
				SetPosAtlas3d(ae, ref dat);
				// All four corners share one color. Alpha is frame alpha times the player's Alpha,
				// truncated to a byte.
				col_[0] = col_[1] = col_[2] = col_[3] = new UnityEngine.Color32(dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a * ae.Alpha));
				attr_ = dat.Attr;

				// mesh設定
				if (mesh_ == null)
				{
					// The mesh is made on the first textured Disp. Vertices are assigned before
					// the unchanging triangles so the indices refer to existing vertices, and
					// later frames refresh only vertices, UVs and colors.
					mesh_ = new Mesh();
					mesh_.vertices = vert_;
					mesh_.uv = uv_;
					mesh_.colors32 = col_;
					mesh_.triangles = index_;
				}
				else
				{
					mesh_.vertices = vert_;
					mesh_.uv = uv_;
					mesh_.colors32 = col_;
				}
				draw_.Disp();
			}
			else
			{
				this.SetPosNormal(ae, ref dat);
			}
		}

		/// <summary>
		/// 座標を更新する
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		public override void UpdatePos(AePlayer ae, ref AePlayer.FrameData dat)
		{
			if (Tex != null)
			{
				SetPosAtlas3d(ae, ref dat);
			}
			else
			{
				SetPosNormal(ae, ref dat);
			}
		}

		/// <summary>
		/// アトラスの座標設定
		/// </summary>
		/// <param name="ae">
		/// A <see cref="AePlayer"/>
		/// </param>
		/// <param name="dat">
		/// A <see cref="AePlayer.FrameData"/>
		/// </param>
		protected void SetPosAtlas3d(AePlayer ae, ref AePlayer.FrameData dat)
		{
			// The 2D corners, already flipped, become vertex x and y.
			SetPosAtlas(ae, ref dat);

			vert_[0].x = pos_.X0;
			vert_[0].y = pos_.Y0;
			vert_[1].x = pos_.X1;
			vert_[1].y = pos_.Y1;
			vert_[2].x = pos_.X2;
			vert_[2].y = pos_.Y2;
			vert_[3].x = pos_.X3;
			vert_[3].y = pos_.Y3;

			// z uses the texture edges times the Z parts of the frame axes, plus WZ, and flip mode
			// does not change it. For example, X0=-8, X1=8, Y0=Y1=-4..4, XZ=0.5, YZ=0 and WZ=10
			// give z values of 6, 14, 14 and 6.
			float x0 = Tex.X0 * dat.XZ;
			float x1 = Tex.X1 * dat.XZ;
			float y0 = Tex.Y0 * dat.YZ;
			float y1 = Tex.Y1 * dat.YZ;

			vert_[0].z = x0 + y0 + dat.WZ;
			vert_[1].z = x1 + y0 + dat.WZ;
			vert_[2].z = x1 + y1 + dat.WZ;
			vert_[3].z = x0 + y1 + dat.WZ;

			// UVs come from the atlas entry's four UV corners, in the same order as the vertices.
			uv_[0].x = this.Tex.Uv.X0;
			uv_[0].y = this.Tex.Uv.Y0;
			uv_[1].x = this.Tex.Uv.X1;
			uv_[1].y = this.Tex.Uv.Y1;
			uv_[2].x = this.Tex.Uv.X2;
			uv_[2].y = this.Tex.Uv.Y2;
			uv_[3].x = this.Tex.Uv.X3;
			uv_[3].y = this.Tex.Uv.Y3;
		}


		/// <summary>
		/// Atlas3dアニメ用クラス
		/// </summary>
		public class Anime3d : AeLayerAtlas3d
		{
			protected Atlas atlas_;
			protected int no_;
			protected int size_;
			protected int frame_;
			protected int now_;
			protected int now_frame_;

			public Anime3d(Atlas atlas, int no, int size, int frame)
				: base()
			{
				atlas_ = atlas;
				no_ = no;
				size_ = size;
				frame_ = frame;
				now_ = 0;
				now_frame_ = frame;
			}
			public Anime3d(AeLayerAtlas3d.Anime3d obj)
				: base()
			{
				atlas_ = obj.atlas_;
				no_ = obj.no_;
				size_ = obj.size_;
				frame_ = obj.frame_;
				now_ = 0;
				now_frame_ = frame_;
			}
			public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
			{
				// Tex is taken from atlas_[no_ + now_] before the counter advances, and Pause
				// freezes the counter, as in AeLayerAtlas.Anime.
				Tex = atlas_[no_ + now_];

				// 更新
				if (!ae.Pause)
				{
					now_frame_--;
					if (now_frame_ <= 0)
					{
						now_frame_ = frame_;
						now_++;
						if (now_ >= size_)
						{
							now_ = 0;
						}
					}
				}

				base.Disp(ae, ref dat);
			}
			/// <summary>
			/// リセット
			/// </summary>
			public override void Reset()
			{
				now_frame_ = frame_;
				now_ = 0;
			}
		}
	}
}
