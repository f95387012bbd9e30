/*
 * Queues a mask pass onto the current target layer. Start rewinds two object pools and sets
 * Graphic.AddPass to 1. Clear and Disp then queue full-size quads and textured sprites drawn with
 * Graphic.MatMask. End queues a depth clear and sets AddPass back to 0. The static values set by
 * Init are shared by every Mask and read when the layer renders, so Init must run before that.
 */
using UnityEngine;

namespace Garrimex
{
    public class Mask
    {
        DrawClear draw_clear_ = new DrawClear();

        /// <summary>
        /// Mutable struct fields; their methods are called on the fields directly, so the pool
        /// position persists between calls.
        /// </summary>
        DrawSet.Pool pool_set_;
        DrawSprite.Pool pool_spr_;

        /// <summary>
        /// Zero until Init runs; each Draw reads these at render time, not at queue time.
        /// </summary>
        static float near_;
        static float far_;
        static float rate_;
        static float near_w_;
        static float near_h_;

        public Mask()
        {
            pool_set_.Init();
            pool_spr_.Init();
        }

        public void Start()
        {
            Graphic.AddPass = 1;
            pool_set_.Clear();
            pool_spr_.Clear();
        }
        public void End()
        {
            // The DrawClear is drawn after every mask object queued before it; it closes the open
            // batch and clears depth only, leaving color untouched.
            draw_clear_.Disp();
            Graphic.AddPass = 0;
        }
        public void Clear(float Z = 1.0f)
        {
            // Queues a quad spanning plus or minus near_w_ by near_h_ at depth near_, drawn with
            // pass 4 of MatMask.
            DrawSet d = pool_set_.GetObject();
            d.Disp();
        }
        public void Disp(Texture tex, float x = 0f, float y = 0f, float w = 1920.0f, float h = 1080.0f, bool disp = false)
        {
            DrawSprite d = pool_spr_.GetObject();
            // x and y are the centre: with the defaults the corners run from (-960, -540) to (960,
            // 540).
            x -= w * 0.5f;
            y -= h * 0.5f;
            Position4 pos = new Position4(x, y, x + w, y, x + w, y + h, x, y + h);
            d.Set(tex, ref pos, disp);
            d.Disp();
        }
        public void Disp(Texture tex, ref Position4 pos, bool disp = false)
        {
            DrawSprite d = pool_spr_.GetObject();
            d.Set(tex, ref pos, disp);
            d.Disp();
        }
        public void Disp(Atlas.Texture tex, float x = 0f, float y = 0f, float w = 1920.0f, float h = 1080.0f, bool disp = false)
        {
            DrawSprite d = pool_spr_.GetObject();
            x -= w * 0.5f;
            y -= h * 0.5f;
            // The atlas fractions place the sub-rectangle inside the w by h box; with w = 1920, x
            // = 0 and X0 = 0.25, x0 = 480 - 960 = -480.
            float x0 = w * tex.X0 + x;
            float x1 = w * tex.X1 + x;
            float y0 = h * tex.Y0 + y;
            float y1 = h * tex.Y1 + y;
            Position4 pos = new Position4(x0, y0, x1, y0, x1, y1, x0, y1);
            d.Set(tex, ref pos, disp);
            d.Disp();
        }
        public void Disp(Atlas.Texture tex, ref Position4 pos, bool disp = false)
        {
            DrawSprite d = pool_spr_.GetObject();
            d.Set(tex, ref pos, disp);
            d.Disp();
        }

        public static void Init(bool three_d)
        {
            if (!three_d)
            {
                // The 2D values make near_w_ and near_h_ half of the default 1920 by 1080 size,
                // and leave sprites unscaled at depth 1.
                far_ = 1.0f;
                rate_ = 1.0f;
                near_ = -1.0f;
                near_w_ = 960.0f;
                near_h_ = 540.0f;
            }
            else
            {
                far_ = 7999.508f;
                rate_ = 4.0f;
                near_ = -2665.4927f;
                near_w_ = 0.36400113f;
                near_h_ = 0.20491634f;
            }
        }

        private class DrawSet : DrawObject
        {
            public DrawSet Link;
            public DrawSet()
            {
            }
            public override void Draw()
            {
                SetMaterial(Graphic.MatMask, 4);

                GL.Vertex3(-near_w_, -near_h_, near_);
                GL.Vertex3(near_w_, -near_h_, near_);
                GL.Vertex3(near_w_, near_h_, near_);
                GL.Vertex3(-near_w_, near_h_, near_);
            }
            public struct Pool
            {
                DrawSet top_;
                DrawSet use_;

                public void Init()
                {
                    top_ = use_ = new DrawSet();
                }
                public DrawSet GetObject()
                {
                    // Returns the current node and advances. The chain grows by one node only at
                    // its end, so later frames reuse the nodes built by busier ones.
                    DrawSet d = use_;
                    if (use_.Link == null)
                    {
                        use_.Link = new DrawSet();
                    }
                    use_ = use_.Link;
                    return d;
                }
                public void Clear()
                {
                    // Rewinds to the first node without freeing anything; objects handed out
                    // earlier are reused on the next frame.
                    use_ = top_;
                }
            }
        }
        private class DrawClear : DrawObject
        {
            public DrawClear()
            {
            }
            public override void Draw()
            {
                SetMaterialNull();
                GL.Clear(true, false, Color.black);
            }
        }
        private class DrawSprite : DrawObject
        {
            public DrawSprite Link;
            Position4 pos_;
            Position4 uv_;
            int pass_;
            Texture tex_a_;
            public DrawSprite()
            {
            }
            public void Set(Texture tex, ref Position4 pos, bool disp)
            {
                Tex = tex;
                tex_a_ = null;
                pos_ = pos;
                uv_ = Position4.INIT;
                // Pass is 0 or 1 by disp; the atlas version adds 2 when a separate alpha texture
                // exists, giving 0 to 3.
                pass_ = disp ? 1 : 0;
            }
            public void Set(Atlas.Texture tex, ref Position4 pos, bool disp)
            {
                Tex = tex.Tex;
                tex_a_ = tex.TexA;
                pos_ = pos;
                uv_ = tex.Uv;
                pass_ = disp ? 1 : 0;
                if (tex_a_ != null)
                {
                    pass_ += 2;
                }
            }
            public override void Draw()
            {
                SetMaterial(Graphic.MatMask, Tex, tex_a_, pass_);

                GL.Color(Color.white);
                GL.TexCoord2(uv_.X0, uv_.Y0);
                // Vertices are scaled by rate_ and placed at depth far_; with the 2D values both
                // are 1.
                GL.Vertex3(pos_.X0 * rate_, pos_.Y0 * rate_, far_);
                GL.TexCoord2(uv_.X1, uv_.Y1);
                GL.Vertex3(pos_.X1 * rate_, pos_.Y1 * rate_, far_);
                GL.TexCoord2(uv_.X2, uv_.Y2);
                GL.Vertex3(pos_.X2 * rate_, pos_.Y2 * rate_, far_);
                GL.TexCoord2(uv_.X3, uv_.Y3);
                GL.Vertex3(pos_.X3 * rate_, pos_.Y3 * rate_, far_);
            }
            public struct Pool
            {
                DrawSprite top_;
                DrawSprite use_;

                public void Init()
                {
                    top_ = use_ = new DrawSprite();
                }
                public DrawSprite GetObject()
                {
                    DrawSprite d = use_;
                    if (use_.Link == null)
                    {
                        use_.Link = new DrawSprite();
                    }
                    use_ = use_.Link;
                    return d;
                }
                public void Clear()
                {
                    use_ = top_;
                }
            }
        }
    }
}
