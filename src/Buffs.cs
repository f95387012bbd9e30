/*
 * Holds one unit's active Buff list. Update ages it and drops expired entries, and the owner's
 * m_DispBuff counts and buff popup are kept in step with adds and removals. The query methods fold
 * every active buff's answer: float and int queries sum, and bool queries are true when any buff
 * answers true. Delete nulls the list, so no other method may be called on the object after it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Buffs
{
    private readonly GirlsUnit mUser;
    private List<Buff> mBuff;

    public Buffs(GirlsUnit user)
    {
        mUser = user;
        mBuff = new List<Buff>();
    }

    //=========================================
    //データ削除
    //=========================================
    public void Delete()
    {
        if (mBuff != null)
        {
            mBuff.Clear();
            mBuff = null;
        }
    }


    //=========================================
    //パッシブ更新処理
    //=========================================
    public void Update()
    {
        //持続時間計算
        for (int i = 0; i < mBuff.Count; i++)
        {
            // Ticking happens before removal, so a buff added with mTime 0 or less is gone after
            // the first Update.
            mBuff[i].mTime -= Time.deltaTime;
        }
        //持続時間切れを削除
        RemoveAll(a => a.mTime <= 0.0f);
    }

    public void Add(Buff buff)
    {
        // Dedupes by SkillID. A re-add sets the remaining time to the new buff's mTime, which can
        // also shorten it, and discards the new instance; the display count is unchanged.
        var same = mBuff.Find(a => a.mSkill.SkillID == buff.mSkill.SkillID);
        if (same != null)
        {
            same.mTime = buff.mTime;
        }
        else
        {
            mBuff.Add(buff);
            // The display count rises only for new entries, matching the single decrement per
            // removed buff in RemoveAll.
            mUser.m_DispBuff.Add(buff.mSkill.mBuffType, 1);
        }
        // The popup shows on both a new add and a refresh.
        mUser.m_UIBuffPopup.SetBuff(buff.mSkill.mBuffType);
    }

    public void RemoveAll(System.Predicate<Buff> match)
    {
        // The predicate runs once for the display update and again inside List.RemoveAll, so it
        // must give the same answer both times.
        bool b = false;

        //消去されるスキルをBUFF表示から外す
        for (int i = 0; i < mBuff.Count; i++)
        {
            if (match(mBuff[i]))
            {
                mUser.m_DispBuff.Remove(mBuff[i].mSkill.mBuffType);
                b = true;
            }
        }

        // Skips List.RemoveAll entirely when nothing matched.
        if (b) mBuff.RemoveAll(match);
    }

    public bool Exists(System.Predicate<Buff> match)
    {
        return mBuff.Exists(match);
    }

    //=========================================
    //命中アップ
    //=========================================
    public float HitUp()
    {
        return GetFloat(skill => skill.HitUp());
    }

    //=========================================
    //命中率ダウン
    //=========================================
    public float HitDown()
    {
        return GetFloat(skill => skill.HitDown());
    }

    //=========================================
    //リロード速度アップ
    //=========================================
    public float ReloadUp()
    {
        return GetFloat(skill => skill.ReloadUp());
    }

    //=========================================
    //耐久力アップ（ArmorUPの略）
    //=========================================
    public float ArmorUp()
    {
        return GetFloat(skill => skill.ArmorUp());
    }

    //=========================================
    //特定属性の攻撃ダメージを軽減する
    //=========================================
    public int DamageDown(int final_dmg, ELEMENT_TYPE element_type)
    {
        return GetInt(skill => skill.DamageDown(final_dmg, element_type));
    }

    public int DamageUp(int base_dmg, ELEMENT_TYPE element_type)
    {
        return GetInt(skill => skill.DamageUp(base_dmg, element_type));
    }

    //=========================================
    //属性によるダメージを無効
    //=========================================
    public bool DamageResist(ELEMENT_TYPE element_type)
    {
        return GetBool(skill => skill.DamageResist(element_type));
    }

    //=========================================
    //撃破されない
    //=========================================
    public bool Guts()
    {
        return GetBool(skill => skill.Guts());
    }


    #region 属性によるバフ計算

    //=========================================
    //特定の攻撃属性の最終ダメージを軽減する
    //=========================================
    public bool IsDamageDownByElement(ELEMENT_TYPE atk_element)
    {
        // True when any active element damage-down buff is bound to atk_element.
        return GetBool(skill => (skill is Buff_DamageDownByElement) && ((skill as Buff_DamageDownByElement).IsDamageDown(atk_element)));
    }

    #endregion

    #region 関数の共通部分を切り出し。やっている事は全て同じ。楽になった
    private int GetInt(System.Func<Buff, int> func)
    {
        int value = 0;
        for (int i = 0; i < mBuff.Count; i++)
        {
            // Sums every buff's answer, e.g. two DMG_DOWN_P buffs each reducing by 50 give 100.
            value += func(mBuff[i]);
        }
        return value;
    }

    private float GetFloat(System.Func<Buff, float> func)
    {
        float value = 0.0f;
        for (int i = 0; i < mBuff.Count; i++)
        {
            // Two hit-up buffs with opt 10 and 5 give 15.
            value += func(mBuff[i]);
        }
        return value;
    }
    private bool GetBool(System.Func<Buff, bool> func)
    {
        int value = 0;
        for (int i = 0; i < mBuff.Count; i++)
        {
            value += func(mBuff[i]) ? 1 : 0;
        }
        // Counts true answers; any single true makes the result true.
        return value > 0;
    }
    #endregion
}
