/*
 * Moves a camera or other object along two sampled paths over PlayTime seconds: one path for its
 * position and one for the point it looks at. Path data comes from Create, either as arrays or as
 * a binary read by ReadBinary. Play snaps the target to the start of the paths. CameraUpdate is
 * then called every frame to advance time, sample both paths, optionally mirror and scale them,
 * and ease the target toward the samples through MoveUpdate and LookUpdate. Stop, or reaching the
 * end without looping, clears IsActive.
 */
using UnityEngine;
using Garrimex;


/// <summary>
/// iTweenを拡張したもの
/// </summary>
public class iTweenPathEx : MonoBehaviour
{
    [SerializeField] private bool Loop = false;         // ループするかどうか
    [SerializeField] private float PlayTime = 0;        // 再生時間
    [SerializeField] private float ScaleAdjust = 1;    // スケール調整
    [SerializeField] private bool Reverse = false; // 反転させるかどうか
    private float NowTime = 0;                          // 現在時間
    private Vector3 Scale;                              // スケール

    /// <summary>
    /// 視点パス
    /// </summary>
    public Vector3[] ViewPath { get; private set; }

    /// <summary>
    /// 視線パス
    /// </summary>
    public Vector3[] GazePath { get; private set; }

    /// <summary>
    /// 有効
    /// </summary>
    public bool IsActive { get; private set; }


    /// <summary>
    /// 開始
    /// </summary>
    void Awake()
    {
        ViewPath = null;
        GazePath = null;
        NowTime = 0;
        IsActive = false;
        Scale = Vector3.one;
    }


    /// <summary>
    /// 終了
    /// </summary>
    void OnDestroy()
    {
        Delete();
    }


    /// <summary>
    /// 作成
    /// </summary>
    public bool Create(byte[] data)
    {
        if (ReadBinary(data)) return true;
        return false;
    }

    /// <summary>
    /// 作成
    /// </summary>
    public bool Create(Vector3[] vp, Vector3[] gp, float time, bool loop = false)
    {
        Loop = loop;
        PlayTime = time;
        ViewPath = vp;
        GazePath = gp;
        return true;
    }


    /// <summary>
    /// 削除
    /// </summary>
    public void Delete()
    {
        Stop();
        ViewPath = null;
        GazePath = null;
    }


    /// <summary>
    /// セット
    /// </summary>
    public void Play(GameObject target, Vector3? scale = null)
    {
        NowTime = 0;
        IsActive = true;
        // Reverse mirrors both samples across x, but only the view point is scaled; the gaze point
        // is used unscaled.
        Vector3 vp = iTween.PointOnPath(ViewPath, 0);
        Vector3 gp = iTween.PointOnPath(GazePath, 0);
        if(Reverse)
        {
            vp.x = -vp.x;
            gp.x = -gp.x;
        }
        Scale = scale.HasValue ? scale.Value : Vector3.one;
        Vector3 scale_set = new Vector3(Scale.x * ScaleAdjust, Scale.y * ScaleAdjust, Scale.z * ScaleAdjust);
        vp.Scale(scale_set);
        target.transform.localPosition = vp;
        if (target.transform.parent)
        {
            // The path is in the parent's local space while LookAt expects a world point, so the
            // gaze point is converted through the parent first.
            target.transform.LookAt(target.transform.parent.TransformPoint(gp));
        }
        else
        {
            target.transform.LookAt(gp);
        }
    }


    /// <summary>
    /// ストップ
    /// </summary>
    public void Stop()
    {
        IsActive = false;
    }


    /// <summary>
    /// シネマカメラ更新（１フレームごとに呼ぶ）
    /// </summary>
    /// <param name="target">対象オブジェクト</param>
    /// <returns>終了かどうか</returns>
    public bool CameraUpdate(GameObject target)
    {
        bool ret = false;
        if (IsActive)
        {
            // Looping carries the overshoot into the next lap: with PlayTime 2, a time of 2.03
            // becomes 0.03. Without looping, the time is held at PlayTime, the end point is
            // applied once more and that one call returns true.
            if(NowTime > PlayTime)
            {
                if (Loop)
                {
                    NowTime -= PlayTime;
                }
                else
                {
                    NowTime = PlayTime;
                    IsActive = false;
                    ret = true;
                }
            }
            float rate = NowTime / PlayTime;
            Vector3 vp = iTween.PointOnPath(ViewPath, rate);
            Vector3 gp = iTween.PointOnPath(GazePath, rate);
            if (Reverse)
            {
                vp.x = -vp.x;
                gp.x = -gp.x;
            }
            Vector3 scale_set = new Vector3(Scale.x * ScaleAdjust, Scale.y * ScaleAdjust, Scale.z * ScaleAdjust);
            vp.Scale(scale_set);
            MoveUpdate(target, vp, gp);
            // Time advances after sampling, so the first update after Play samples rate 0.
            NowTime += Time.deltaTime;
        }
        return ret;
    }


    /// <summary>
    /// 座標移動（１フレームごとに呼ぶ）
    /// </summary>
    /// <param name="target">対象オブジェクト</param>
    /// <param name="vp">視点位置</param>
    /// <param name="gp">視線位置</param>
    private void MoveUpdate(GameObject target, Vector3 vp, Vector3 gp)
    {
        float std_time;     // Loop 用

        std_time = 0.05f;
        Vector3[] p = new Vector3[4];
        p[0] = target.transform.localPosition;
        p[1] = vp;
        // The velocity slots in p start at zero on every call, so each frame moves a share of the
        // remaining gap, set by frame time and the 0.05 second smoothing time, without keeping
        // momentum.
        p[3].x = Mathf.SmoothDamp(p[0].x, p[1].x, ref p[2].x, std_time);
        p[3].y = Mathf.SmoothDamp(p[0].y, p[1].y, ref p[2].y, std_time);
        p[3].z = Mathf.SmoothDamp(p[0].z, p[1].z, ref p[2].z, std_time);

        if (target.transform.parent)
        {
            Vector3 setgp = target.transform.parent.TransformPoint(gp);
            // The look is updated before the new position is written, so the direction is computed
            // from the previous position.
            LookUpdate(target, setgp);
        }
        else
        {
            LookUpdate(target, gp);
        }

        target.transform.localPosition = p[3];
    }


    /// <summary>
    /// カメラの向き（１フレームごとに呼ぶ）
    /// </summary>
    /// <param name="target">対象オブジェクト</param>
    /// <param name="gp">視線位置</param>
    private void LookUpdate(GameObject target, Vector3 gp)
    {
        float std_time;     // Loop 用

        std_time = 0.05f;
        Vector3[] p = new Vector3[5];
        p[0] = target.transform.eulerAngles;
        // LookAt is used only to find the target angles; the original rotation is put back before
        // easing toward them.
        target.transform.LookAt(gp, Vector3.up);
        p[1] = target.transform.eulerAngles;
        target.transform.eulerAngles = p[0];
        // SmoothDampAngle takes the short way around 360, so easing from 350 toward 10 turns
        // through 0 rather than back through 180.
        p[3].x = Mathf.SmoothDampAngle(p[0].x, p[1].x, ref p[2].x, std_time);
        p[3].y = Mathf.SmoothDampAngle(p[0].y, p[1].y, ref p[2].y, std_time);
        p[3].z = Mathf.SmoothDampAngle(p[0].z, p[1].z, ref p[2].z, std_time);
        target.transform.eulerAngles = p[3];
    }


    /// <summary>
    /// バイナリ読み込み（シネマカメラパス用）
    /// </summary>
    /// <param name="data">バイナリデータ</param>
    private bool ReadBinary(byte[] data)
    {
        BinaryReader reader = new BinaryReader(data);
        int i;
        // The three leading strings are read and discarded.
        reader.GetString();
        reader.GetString();
        reader.GetString();

        // Layout after those strings: a loop flag where any non-zero int means true, the play time
        // as a float, the view and gaze point counts, then three floats x, y, z for each view
        // point followed by those of each gaze point.
        Loop = reader.GetInt() == 0 ? false : true;
        PlayTime = reader.GetFloat();
        int view_cnt = reader.GetInt();
        int gaze_cnt = reader.GetInt();
        ViewPath = new Vector3[view_cnt];
        GazePath = new Vector3[gaze_cnt];
        for (i = 0; i < ViewPath.Length; i++)
        {
            ViewPath[i].x = reader.GetFloat();
            ViewPath[i].y = reader.GetFloat();
            ViewPath[i].z = reader.GetFloat();
        }
        for (i = 0; i < GazePath.Length; i++)
        {
            GazePath[i].x = reader.GetFloat();
            GazePath[i].y = reader.GetFloat();
            GazePath[i].z = reader.GetFloat();
        }

        return true;
    }
}
