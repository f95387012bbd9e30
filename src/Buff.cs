/*
 * Timed battle effects. The Buff base answers every query with a neutral value, 0 or false, and
 * each subclass overrides only the query it affects, mostly scaling by mSkill.opt. The Create
 * table maps each BUFFER code to a factory for a fresh instance; element-specific entries bind
 * their element in the constructor. Buffs sums or ORs these answers over a unit's active list, so
 * the neutral defaults let unrelated buffs add nothing.
 */
using System.Collections.Generic;
using UnityEngine;

// 戦闘中に持続効果が発生する技能・・・簡略化して、バフ


public class Buff
{
    /// <summary>
    /// Each lookup call builds a new instance. The caller must then set mTime and mSkill, because
    /// the overrides read mSkill. A code missing from the table makes the Dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<BUFFER, System.Func<Buff>> Create = new Dictionary<BUFFER, System.Func<Buff>>
    {
        { BUFFER.HIT_UP      , ()=>{ return new Buff_HitUp();  } },
        { BUFFER.DEF_UP		 , ()=>{ return new Buff_ArmorUp();  } },
        { BUFFER.DMG_DOWN_P	 , ()=>{ return new Buff_DamageDownByElement(ELEMENT_TYPE.PHYSICAL);  } },
        { BUFFER.DMG_DOWN_E	 , ()=>{ return new Buff_DamageDownByElement(ELEMENT_TYPE.ENERGY);  } },
        { BUFFER.DMG_DOWN_G	 , ()=>{ return new Buff_DamageDownByElement(ELEMENT_TYPE.GRAVITON);  } },
        { BUFFER.DMG_UP_P	 , ()=>{ return new Buff_DamageUpByElement(ELEMENT_TYPE.PHYSICAL);  } },
        { BUFFER.DMG_UP_E	 , ()=>{ return new Buff_DamageUpByElement(ELEMENT_TYPE.ENERGY);  } },
        { BUFFER.DMG_UP_G	 , ()=>{ return new Buff_DamageUpByElement(ELEMENT_TYPE.GRAVITON);  } },
        { BUFFER.HIT_DOWN	 , ()=>{ return new Buff_HitDown();  } },
        { BUFFER.RELOAD_UP	 , ()=>{ return new Buff_ReloadUp();  } },
        { BUFFER.DMG_NONE_P	 , ()=>{ return new Buff_DamageResist(ELEMENT_TYPE.PHYSICAL);  } },
        { BUFFER.DMG_NONE_E	 , ()=>{ return new Buff_DamageResist(ELEMENT_TYPE.ENERGY);  } },
        { BUFFER.DMG_NONE_G	 , ()=>{ return new Buff_DamageResist(ELEMENT_TYPE.GRAVITON);  } },
        { BUFFER.GUTS        , ()=>{ return new Buff_Guts();  } },
    };

    /// <summary>
    /// Seconds left; Buffs.Update subtracts Time.deltaTime and removes the buff at 0 or below.
    /// </summary>
    public float mTime;

    /// <summary>
    /// Source skill: SkillID dedupes re-adds, mBuffType drives the display, and opt gives the
    /// strength.
    /// </summary>
    public ArmsSkill_Buff mSkill;

    public virtual float HitUp()
    {
        return 0.0f;
    }

    public virtual float HitDown()
    {
        return 0.0f;
    }

    public virtual float ArmorUp()
    {
        return 0.0f;
    }

    public virtual float ReloadUp()
    {
        return 0.0f;
    }

    /// <summary>
    /// Returns the amount to subtract, not the reduced damage; the base contributes nothing.
    /// </summary>
    public virtual int DamageDown(int final_dmg, ELEMENT_TYPE element_type)
    {
        return 0;
    }

    public virtual int DamageUp(int base_dmg, ELEMENT_TYPE element_type)
    {
        return 0;
    }

    public virtual bool DamageResist(ELEMENT_TYPE element_type)
    {
        return false;
    }

    public virtual bool Guts()
    {
        return false;
    }
}

//========================================
//HIT_UP   命中率アップ
//========================================
public class Buff_HitUp : Buff
{
    public override float HitUp()
    {
        // opt is used as is here, while ArmorUp scales it by 0.01.
        return mSkill.opt;
    }
}

//========================================
// HIT_DOWN   命中率ダウン
//========================================
public class Buff_HitDown : Buff
{
    public override float HitDown()
    {
        return mSkill.opt;
    }
}

//========================================
//RELOAD_UP   リロード速度アップ
//========================================
public class Buff_ReloadUp : Buff
{
    public override float ReloadUp()
    {
        // A fixed 1 regardless of opt; each distinct active reload buff adds another 1 to the sum
        // in Buffs.
        return 1.0f;
    }
}

//========================================
//DEF_UP   耐久力アップ
//========================================
public class Buff_ArmorUp : Buff
{
    public override float ArmorUp()
    {
        // opt is a percentage, e.g. 20 gives 0.2.
        return mSkill.opt * 0.01f;
    }
}

//========================================
//DMG_DOWN_P/E/G   特定の属性によるダメージを軽減
//========================================
public class Buff_DamageDownByElement : Buff
{
    //========================================
    // 特定属性の最終ダメージを軽減する
    //========================================
    ELEMENT_TYPE mElementType;
    public Buff_DamageDownByElement(ELEMENT_TYPE element_type)
    {
        this.mElementType = element_type;
    }

    public override int DamageDown(int final_dmg, ELEMENT_TYPE element_type)
    {
        // Only the bound element counts. For example, final_dmg 500 and opt 20 give 100 before
        // GameCalc.RoundToInt100.
        return IsDamageDown(element_type)
            ? GameCalc.RoundToInt100(final_dmg * mSkill.opt * 0.01f)
            : 0;
    }

    public bool IsDamageDown(ELEMENT_TYPE element_type)
    {
        return element_type == this.mElementType;
    }
}

//========================================
//DMG_UP_P/E/G   特定属性のダメージアップ
//========================================
public class Buff_DamageUpByElement : Buff
{
    ELEMENT_TYPE mElementType;

    public Buff_DamageUpByElement(ELEMENT_TYPE element_type)
    {
        this.mElementType = element_type;
    }

    public override int DamageUp(int base_dmg, ELEMENT_TYPE element_type)
    {
        // Uses base damage rather than final damage and returns the amount to add, e.g. base 300
        // and opt 10 give 30 before rounding.
        return element_type == this.mElementType
            ? GameCalc.RoundToInt100(base_dmg * mSkill.opt * 0.01f)
            : 0;
    }
}

//========================================
//DMG_NONE_P/E/G   特定属性によるダメージを無効
//========================================
public class Buff_DamageResist : Buff
{
    ELEMENT_TYPE mElementType;

    public Buff_DamageResist(ELEMENT_TYPE element_type)
    {
        this.mElementType = element_type;
    }

    public override bool DamageResist(ELEMENT_TYPE element_type)
    {
        // True only for the element given at construction.
        return mElementType == element_type;
    }
}

//========================================
//GUTS   撃破されない
//========================================
public class Buff_Guts : Buff
{
    public override bool Guts()
    {
        return true;
    }
}
