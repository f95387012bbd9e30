using UnityEngine;

// ボスロボ゙ルカン
public class Bullet_BossVulcan01 : Bullet_MachineGun
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public Bullet_BossVulcan01()
    {
    }
}
