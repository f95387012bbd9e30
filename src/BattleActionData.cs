/*
 * Scene singleton that holds inspector-assigned data for unit actions: a map unit prefab and
 * animation curves for moving, knockback, avoiding, missile approach and a separate arc. Load
 * starts async creation of effect and item box models. Awake registers Instance and OnDestroy
 * clears it.
 */
using UnityEngine;

public class BattleActionData : MonoBehaviour
{
    public static BattleActionData Instance
    {
        get;
        private set;
    }

    void Awake()
    {
        Instance = this;
    }

    public GameObject m_SpaceMap_Unit;

    public AnimationCurve m_UnitMoveCurve;//通常移動.

    public AnimationCurve m_KnockCurve;//ヒットバック.

    public AnimationCurve m_AvoidCurve;//回避移動.

    public AnimationCurve m_MissileCurve;//ミサイル用接近移動.

    public AnimationCurve m_GBombCurve;//また新たな個別に放物線.

    public void Load()
    {
        // Each request passes a null callback, so nothing here waits for completion.
        Loader.Model.CreateAsync("Model/Effect/Thruster1", null, true, true);
        Loader.Model.CreateAsync("Model/Effect/Thruster2", null, true, true);
        Loader.Model.CreateAsync("Model/Effect/ArmsSet", null, true, true);
        Loader.Model.CreateAsync("Model/Effect/ExplosionMain", null, true, true);
        Loader.Model.CreateAsync("Model/Effect/ShieldBreak01", null, true, true);

        Loader.Model.CreateAsync("Model/Effect/ItemBox1", null, true, true);
        Loader.Model.CreateAsync("Model/Effect/ItemBox2", null, true, true);
        Loader.Model.CreateAsync("Model/Effect/ItemBox3", null, true, true);
    }


    void OnDestroy()
    {
        Instance = null;
    }
}
