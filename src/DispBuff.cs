/*
 * Counts active buffs per BUFFER type for display, with one BuffPair per type. Add creates a pair
 * starting at 1 or raises an existing count by add. Remove lowers the matching count by one and
 * drops the pair at zero.
 */
using System.Collections.Generic;

//========================================
//効果表示クラス
//========================================
public class DispBuff : List<DispBuff.BuffPair>
{
    public class BuffPair
    {
        public BUFFER mBuffer;

        public int mCount;

        public BuffPair(BUFFER buff)
        {
            mBuffer = buff;
            mCount = 1;
        }
    }

    public DispBuff() : base()
    {
    }

    public void Add(BUFFER buff, int add)
    {
        var pair = Find(a => a.mBuffer == buff);
        if (pair == null)
        {
            // A new pair starts at 1 whatever add is.
            Add(new BuffPair(buff));
        }
        else
        {
            pair.mCount += add;
        }
    }

    public void Remove(BUFFER buff)
    {
        for (int i = 0; i < Count; i++)
        {
            if (this[i].mBuffer == buff)
            {
                // Types are unique through Add, so at most one pair is lowered per call.
                this[i].mCount--;
                if (this[i].mCount <= 0)
                {
                    Remove(this[i]);
                    break;
                }
            }
        }
    }
}
