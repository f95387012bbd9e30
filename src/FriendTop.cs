/*
 * Runs the top room of the friend menu. ResourceLoad starts an async load of one animation player
 * into the BASE slot of mAe. DispStart plays it and shows the exclamation mark when friend
 * requests are held. While active, UpdateMain checks four buttons each frame. A tap plays a sound,
 * sets ChangeRoom to a value from 1 to 4 and clears IsActive. UpdateStart and UpdateEnd reset
 * ChangeRoom to -1, and ReturnEnd requests the SubMenu scene.
 */
using UnityEngine;

/// <summary>
/// フレンドトップクラス
/// </summary>
public class FriendTop : BaseRoom
{
    //アニメーションデータ
    private enum AEDATA
    {
        /// <summary>
        /// BASE is the index of the only player in mAe; MAX is the slot count.
        /// </summary>
        BASE = 0,
        MAX,
    };

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public FriendTop()
    {
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void Init()
    {
    }

    /// <summary>
    /// 終了
    /// </summary>
    protected override void Quit()
    {
    }

    /// <summary>
	/// 更新
	/// </summary>
	protected override void UpdateMain()
    {
        //フレンドトップの場合、update対象
        if( IsActive )
        {
            // In this else-if chain only one button acts per frame, the first in this order;
            // clearing IsActive ignores further taps until UpdateStart.
            if (mAe[(int)AEDATA.BASE]["FriendListBtn"].Tap)
            {
                SePlayer.Play("Se/sysse0002", 128, 1.0f, false);
                ChangeRoom = 1;
                IsActive = false;
            }
            else if (mAe[(int)AEDATA.BASE]["SearchBtn"].Tap)
            {
                SePlayer.Play("Se/sysse0002", 128, 1.0f, false);
                ChangeRoom = 2;
                IsActive = false;
            }
            else if (mAe[(int)AEDATA.BASE]["ApprovalBtn"].Tap)
            {
                SePlayer.Play("Se/sysse0002", 128, 1.0f, false);
                ChangeRoom = 3;
                IsActive = false;
            }
            else if (mAe[(int)AEDATA.BASE]["ReserveBtn"].Tap)
            {
                SePlayer.Play("Se/sysse0002", 128, 1.0f, false);
                ChangeRoom = 4;
                IsActive = false;
            }
        }

        // Drawing depends on the GameObject being active, not on IsActive, so the room keeps
        // drawing after a button has been tapped.
        if (this.gameObject.activeSelf)
        {
            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            mAe[(int)AEDATA.BASE].Disp();
        }
    }
    /// <summary>
    /// アセットの読み込み
    /// </summary>
    public override void ResourceLoad()
    {
        // Slots stay null until the callback fills them, and DispStart and UpdateMain index mAe[0]
        // without a check.
        mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
        for (int i = 0; i < mAe.Length; i++)
        {
            mAe[i] = null;
        }

        Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendTop", "Atlas/SubMenu/Friend", (ap) => { mAe[(int)AEDATA.BASE] = ap; });
    }

    /// <summary>
    /// アセットの削除
    /// </summary>
    public override void ResourceDelete()
    {
        // Safe to call twice or before loading finishes, because of the null checks and resets.
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; i++)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
    }

    /// <summary>
    /// 表示開始
    /// </summary>
    override public void DispStart()
    {
        mAe[0].Play();
        // Shows the mark when the held request count is greater than zero.
        mAe[0]["ExclamationMark"].Visible = (UserData.FriendRequests.HOLDER_CNT > 0);
        SetActive(true);
    }

    /// <summary>
    /// 表示終了
    /// </summary>
    override public void DispEnd()
    {
        SetActive(false);
        mAe[0].Stop();
    }

    /// <summary>
    /// 更新開始
    /// </summary>
    override public void UpdateStart()
    {
        IsActive = true;
        // A value of -1 means no room change is requested.
        ChangeRoom = -1;
        ChangeScene = null;
    }

    /// <summary>
    /// 更新終了
    /// </summary>
    override public void UpdateEnd()
    {
        IsActive = false;
        ChangeRoom = -1;
        ChangeScene = null;
    }

    /// <summary>
    /// 戻られて終了
    /// </summary>
    override public void ReturnEnd()
    {
        IsActive = false;
        ChangeRoom = -1;
        ChangeScene = "SubMenu";
    }
}
