/*
 * Static helpers for counting text lines, turning names into enum values with a fallback, and
 * drawing percent and weighted random results with UnityEngine.Random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BrimeLin.MyUtility
{
    public class Utility
    {
        private static readonly int DEFAULT_PROBDEN_100 = 100;

        public static int GetLineNum(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            // Counts newlines by how much the length shrinks, plus one: "a\nb" gives 2.
            return (str.Length - str.Replace("\n", "").Length) + 1;
        }

        public static TEnum StringToEnum<TEnum>(String str)
        {
            if (!Enum.IsDefined(typeof(TEnum), str))
            {
                Debug.LogWarning("[MyUtil] 定義外によりstring->enumに変換失敗:" + str);
                // Unknown names fall back to the smallest defined value, such as Invalid (-1) in
                // the sound enums.
                return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Min();
            }

            return (TEnum)Enum.Parse(typeof(TEnum), str);
        }
        /// <summary>
        /// 確率
        /// </summary>
        static public bool LotPercent(int prob)
        {
            // The roll is 0..99, so prob 30 is true on 30 of 100 outcomes.
            return UnityEngine.Random.Range(0, DEFAULT_PROBDEN_100) < prob;
        }
        /// <summary>
        /// 逆確率。
        /// probより上の結果でtrue
        /// </summary>
        static public bool LotPercentInv(int InvProb)
        {
            // InvProb 70 succeeds only on rolls 71..99, 29 of 100.
            return UnityEngine.Random.Range(0, DEFAULT_PROBDEN_100) > InvProb;
        }

        /// <summary>
        /// 確率リストから乱数
        /// </summary>
        static public int LotProbList(List<int> probs)
        {
            // Rolls 1..sum and returns the first index whose running total reaches it; weights
            // {10, 30, 60} with roll 35 give totals 10 then 40, so index 1.
            int LotProb = UnityEngine.Random.Range(1, probs.Sum() + 1);
            var index = 0;
            var Prob = probs[index];
            while (Prob < LotProb)
            {
                Prob += probs[++index];
            }
            return index;
        }

    }
}
