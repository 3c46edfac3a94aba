/*
 * Offers eight classic string hash functions, each walking the string's characters in order,
 * mixing them into an int and clearing the sign bit, so every result lies between 0 and
 * int.MaxValue. The functions share no state and differ only in their seed and mixing step. A null
 * string throws on ToCharArray. An empty string skips the loop and returns the masked seed: 5381
 * for DJBHash, 1315423911 for JSHash and 0 for the rest.
 */
using System;

namespace InfoScan.Utils
{
    static class HashCode
    {
        public static int BKDRHash(string str)
        {
            // hash is the fixed multiplier 131 and i is the accumulator; for "ab", i goes to 97
            // and then 97*131+98 = 12805, and overflow wraps in the default unchecked context.
            int hash = 131;
            int i = 0;
            int strLength;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            while (strLength > 0)
            {
                i = i * hash + intCharArr[intCharArr.Length - strLength];
                strLength--;
            }
            return i & 0x7FFFFFFF;
        }

        public static int APHash(string str)
        {
            int hash = 0, strLength, i;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            for (i = 0; i < strLength; i++)
            {
                // Even and odd positions use different shift-and-xor steps, and the odd step
                // inverts its result.
                if ((i & 1) == 0)
                {
                    hash ^= (hash << 7) ^ intCharArr[i] ^ (hash >> 3);
                }
                else
                {
                    hash ^= ~((hash << 11) ^ intCharArr[i] ^ (hash >> 5));
                }
            }
            return hash & 0x7FFFFFFF;
        }

        public static int SDBMHash(string str)
        {
            int hash = 0;
            int strLength;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            while (strLength > 0)
            {
                // Equivalent to hash*65599 + c, since 64 + 65536 - 1 = 65599.
                hash = intCharArr[intCharArr.Length - strLength] + (hash << 6) + (hash << 16) - hash;
                strLength--;
            }
            return hash & 0x7FFFFFFF;
        }

        public static int RSHash(string str)
        {
            int Rotate = 378551;
            int Add = 63689;
            int hash = 0;
            int strLength;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            while (strLength > 0)
            {
                hash = hash * Add + intCharArr[intCharArr.Length - strLength];
                // The multiplier itself changes after every character, so equal characters at
                // different positions contribute differently.
                Add *= Rotate;
                strLength--;
            }
            return hash & 0x7FFFFFFF;
        }

        public static int JSHash(string str)
        {
            int seed = 1315423911;
            int strLength;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            while (strLength > 0)
            {
                seed ^= (seed << 5) + intCharArr[intCharArr.Length - strLength] + (seed >> 2);
                strLength--;
            }
            return seed & 0x7FFFFFFF;
        }

        public static int PJWHash(string str)
        {
            int intLength = 32;
            int ThreeQuarters = (intLength * 3) / 4;
            int OneEighth = intLength / 8;
            // With 32 bits this selects the top four bits; when any are set after the 4-bit shift,
            // they are xored back in 24 places lower and then cleared.
            int HighBits = -1 << (intLength - OneEighth);
            int hash = 0;
            int temp;
            int strLength;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            while (strLength > 0)
            {
                hash = (hash << OneEighth) + intCharArr[intCharArr.Length - strLength];
                if ((temp = (hash & HighBits)) != 0)
                {
                    hash = (hash ^ (temp >> ThreeQuarters)) & ~HighBits;
                }
                strLength--;
            }
            return hash & 0x7FFFFFFF;
        }

        public static int ELFHash(string str)
        {
            int hash = 0;
            int temp;
            int strLength;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            while (strLength > 0)
            {
                hash = (hash << 4) + intCharArr[intCharArr.Length - strLength];
                 // Any bits in the top nibble are folded 24 places down and then cleared from the
                 // top.
                 if ((temp = hash & unchecked((int)0xf0000000)) != 0)
                 {
                     hash ^= temp >> 24;
                     hash &= ~temp;
                 }
                strLength--;
            }
            return hash & 0x7FFFFFFF;
        }

        public static int DJBHash(string str)
        {
            int hash = 5381;
            int strLength;
            char[] intCharArr = str.ToCharArray();
            strLength = intCharArr.Length;
            while (strLength > 0)
            {
                // Equivalent to hash*33 + c; for "a" this gives 5381*33+97 = 177670.
                hash += (hash << 5) + intCharArr[intCharArr.Length - strLength];
                strLength--;
            }
            return hash & 0x7FFFFFFF;
        }
    }
}
