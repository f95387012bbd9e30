/*
 * Collects queued draw objects in a singly linked list and draws them in queue order after its
 * camera renders.
 */
using UnityEngine;

namespace Garrimex
{
    public class LayerObject : MonoBehaviour
    {
        public Camera Camera;

        DrawObject start_;
        DrawObject now_;

        public void Clear()
        {
            for (DrawObject obj = start_; obj != null; obj = obj.Next)
            {
                obj.Clear();
            }
            start_ = now_ = null;
        }

        /// <summary>
        /// Appends at the tail kept in now_, so each call takes constant time.
        /// </summary>
        public void Disp(DrawObject obj)
        {
            if (start_ == null)
            {
                start_ = obj;
            }
            else
            {
                now_.Next = obj;
            }
            now_ = obj;

            obj.Next = null;
        }

        void OnPostRender()
        {
            GL.PushMatrix();

            // Resets the shared batch state so the first SetMaterial call with a material opens a
            // new batch; the last open batch is closed after the loop.
            DrawObject.EndCall = false;
            DrawObject.NowMat = null;

            for (DrawObject obj = start_; obj != null; obj = obj.Next)
            {
                obj.Draw();
            }

            if (DrawObject.EndCall)
            {
                GL.End();
            }

            GL.PopMatrix();
        }
    }
}
