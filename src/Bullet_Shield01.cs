/// <summary>
/// シールド用の弾.
/// </summary>
public class Bullet_Shield01 : Bullet
{
    //=======================================================================================
    private System.Collections.Generic.List<Bullet> ShieldTarget
    {
        // This list lives on the user unit's shield, so it is shared state that this bullet
        // prunes.
        get { return m_User.GUnit.m_Shield.m_Target; }
    }

    protected override void Init_(SpaceMap_Weapon _weapon)
    {
    }

    protected override void Anyway()
    {
        //削除された要素を取り除き
        ShieldTarget.RemoveAll(a => a == null || a.mGameObject == null || !a.mGameObject.activeSelf);

        if (ShieldTarget.Count == 0)
        {
            Stop();
        }
    }
}
