/*
 * Adapts the normal battle to VR missions by overriding its hooks. Interruption data is left
 * untouched and new special-action AIs are built for both sides. An MVP is shown on death, the SP
 * gauge is not carried over, the item drop check is cleared and time extension is refused.
 */
using Garrimex;
using UnityEngine;



/// <summary>
/// バトル
/// </summary>
public class VRBattle : NormalBattle
{
    #region オーバーライド

    /// <summary>
    /// インタラプション用のデータを設定する
    /// </summary>
    protected override void SetInterruptionData(ref GirlsUnit[] ally_girl, ref Vector3 enemy_pos)
    {
    }

    protected override void SetSpAI(FlagUnit ally_flag, FlagUnit enemy_flag, float gauge)
    {
        m_AllySpAI = new AllySpAI(ally_flag, 0);
        m_EnemySpAI = new EnemySpAI_VR(enemy_flag, 0);
    }

    /// <summary>
    /// 死亡時MVPを表示するかどうか
    /// </summary>
    protected override bool EnableDeadMVP { get { return true; } }   // VRミッションでは表示する

    /// <summary>
    /// 内部SPゲージの引継ぎ（マルチ連戦用）
    /// </summary>
    protected override void CarryOverSpGauge() { }

    
    /// <summary>
    /// アイテムドロップチェック
    /// </summary>
    protected override void SetItemDropCheck()
    {
        // Clears the static SpaceMap_Unit.ItemDropCheck, replacing whatever an earlier battle had
        // set.
        SpaceMap_Unit.ItemDropCheck = null;
    }
    #endregion

    #region BattlePhase有効化後いらないこと

    /// <summary>
    /// 次のSpAI状態に引き継ぐ
    /// </summary>
    protected override void ReserveChange_() { }
    
    /// <summary>
    /// イベントカットインファイルロード
    /// </summary>
    protected override void LoadReserveCharaEventCutin() { }

    #endregion

    #region バトル延長関連
    /// <summary>
    /// バトル延長対応しているか
    /// </summary>
    protected override bool CheckTimeExtension { get { return false; } }
    #endregion

    /// <summary>
    /// Reports VR mode to the base class so that it can branch on it.
    /// </summary>
    protected override bool IsVRMission { get { return true; } }  
}
