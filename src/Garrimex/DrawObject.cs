/*
 * Batches immediate-mode GL drawing: objects are queued on Graphic.TargetLayer through Disp, and
 * the layer later calls Draw on each in queue order. Subclasses call a SetMaterial variant before
 * emitting vertices. The static NowMat, NowTex and NowPass remember the last setup, so consecutive
 * objects that share material, texture and pass emit into one GL.Begin/GL.End pair. EndCall tells
 * whether a Begin is still open.
 */
using UnityEngine;

namespace Garrimex
{
    public class DrawObject
    {
        /// <summary>
        /// Link to the next object in the layer's draw list; LayerObject.Disp sets it to null when
        /// the object becomes the tail.
        /// </summary>
        public DrawObject Next;

        /// <summary>
        /// True while a GL.Begin issued here has no matching GL.End yet, so the next change of
        /// setup must close it first.
        /// </summary>
        public static bool EndCall = false;

        public static Material NowMat;
        public static int NowPass;
        public static Texture NowTex;

        public Texture Tex;

        public DrawObject()
        {
        }

        /// <summary>
        /// Queues this object for the next render of the target layer; with no target layer the
        /// call does nothing.
        /// </summary>
        public void Disp()
        {
            LayerObject layer = Graphic.TargetLayer;
            if (layer != null)
            {
                layer.Disp(this);
            }
        }

        /// <summary>
        /// Called by LayerObject.Clear on each queued object so it stops holding its texture.
        /// </summary>
        public void Clear()
        {
            Tex = null;
        }

        public virtual void Draw()
        {
        }

        /// <summary>
        /// Restarts a textured quad batch only when material, texture or pass differ from the last
        /// setup; otherwise the vertices join the open batch.
        /// </summary>
        protected void SetMaterial(Material mat, Texture tex, int pass)
        {
            if (NowMat != mat || NowTex != tex || NowPass != pass)
            {
                if (EndCall)
                {
                    GL.End();
                }
                EndCall = true;

                NowMat = mat;
                NowTex = tex;
                NowPass = pass;

                mat.mainTexture = tex;
                mat.SetPass(pass);

                GL.Begin((int)GL.QUADS);
            }
        }

        protected void SetMaterial(Material mat, Texture tex, Texture texa, int pass)
        {
            if (NowMat != mat || NowTex != tex || NowTex != texa || NowPass != pass)
            {
                if (EndCall)
                {
                    GL.End();
                }
                EndCall = true;

                NowMat = mat;
                NowTex = tex;
                NowPass = pass;

                mat.mainTexture = tex;
                if (texa != null)
                {
                    mat.SetTexture("_AlphaTex", texa);
                }
                mat.SetPass(pass);

                GL.Begin((int)GL.QUADS);
            }
        }

        protected void SetMaterial(Material mat, int pass)
        {
            if (NowMat != mat || NowPass != pass)
            {
                if (EndCall)
                {
                    GL.End();
                }
                EndCall = true;

                NowMat = mat;
                NowTex = null;
                NowPass = pass;

                mat.SetPass(pass);

                GL.Begin((int)GL.QUADS);
            }
        }

        protected void SetMaterialLine(Material mat, int pass)
        {
            // Bit 4096 marks line mode in the cached pass. Pass 4 is stored as 4100, so a later
            // quad setup with pass 4 still counts as a change and reopens the batch, while SetPass
            // gets 4100 & 4095 = 4.
            pass = pass | 4096;
            if (NowMat != mat || NowPass != pass)
            {
                if (EndCall)
                {
                    GL.End();
                }
                EndCall = true;

                NowMat = mat;
                NowTex = null;
                NowPass = pass;

                mat.SetPass(pass & 4095);

                GL.Begin((int)GL.LINES);
            }
        }

        protected void SetMaterialMesh(Material mat, Texture tex, int pass)
        {
            // Bit 8192 marks mesh mode; no GL.Begin is issued here, so EndCall stays false and the
            // next setup skips GL.End.
            pass = pass | 8192;
            if (NowMat != mat || NowTex != tex || NowPass != pass)
            {
                if (EndCall)
                {
                    GL.End();
                }
                EndCall = false;

                NowMat = mat;
                NowTex = tex;
                NowPass = pass;

                mat.mainTexture = tex;
                mat.SetPass(pass & 4095);
            }
        }

        protected void SetMaterialMesh(Material mat, Texture tex, Texture texa, int pass)
        {
            pass = pass | 8192;
            if (NowMat != mat || NowTex != tex || NowPass != pass)
            {
                if (EndCall)
                {
                    GL.End();
                }
                EndCall = false;

                NowMat = mat;
                NowTex = tex;
                NowPass = pass;

                mat.mainTexture = tex;
                if (texa != null)
                {
                    mat.SetTexture("_AlphaTex", texa);
                }
                mat.SetPass(pass & 4095);
            }
        }

        /// <summary>
        /// Closes any open batch and forgets the material, so the next SetMaterial call with a
        /// material starts a new batch.
        /// </summary>
        protected void SetMaterialNull()
        {
            if (EndCall)
            {
                GL.End();
            }
            EndCall = false;

            NowMat = null;
        }
    }
}
