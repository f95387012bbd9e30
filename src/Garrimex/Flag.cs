/*
 * Bit set packed into ints: flag no is stored in word no / 32 at bit no % 32. The constructor
 * allocates size / 32 + 1 words, so a size of 64 gives 3 words.
 */
namespace Garrimex {
    public class Flag {   
        private int[] mFlag;
        public Flag(int size) {
            mFlag = new int[size / 32 + 1];
        }

        /// <summary>
        /// Example: no = 37 gives i = 1 and j = 5, so it tests bit 5 of word 1.
        /// </summary>
        public bool GetFlag(int no) {
            int i = no / 32;
            int j = no - i * 32;
            return ((mFlag[i] & (1 << j)) != 0);
        }
        public void SetFlag(int no, bool value) {
            int i = no / 32;
            int j = no - i * 32;

            if (value) {
                mFlag[i] |= (1 << (j & 31));
            } else {
                mFlag[i] &= ~(1 << (j & 31));
            }
        }
        public void SetFlag(int start, int end, bool value) {
            for (int i = start; i <= end; i++)SetFlag(i, value);
        }
        /// <summary>
        /// -1 has all 32 bits set, so true sets every flag in every word.
        /// </summary>
        public void SetFlagAll(bool value) {
            int flag = value ? -1 : 0;
            for (int i = 0; i < mFlag.Length; i++) mFlag[i] = flag;
        }

        public bool CheckFlag(int no, bool value) {
            return (GetFlag(no) == value);
        }
        /// <summary>
        /// Both ends are inclusive. An empty range (start &gt; end) returns true.
        /// </summary>
        public bool CheckFlag(int start, int end, bool value) {
            bool flag = true;

            for (int i = start; i <= end; i++) {
                flag &= (GetFlag(i) == value);
            }
            return flag;
        }
    }
}
