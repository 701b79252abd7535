using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;

namespace GalmeDex.Produktkatalog.Client
{
    /// <summary>
    /// Orders strings so digit runs compare by numeric value, e.g. "Item 2" before "Item 10".
    /// Either argument being null throws on ToString.
    /// </summary>
    public class MyComparer : IComparer<Object>
    {
        public int Compare(object a, object b)
        {
            var first = a.ToString();
            var second = b.ToString();

            Regex r = new Regex(@"\d+");
            MatchCollection matchesX = r.Matches(first);
            MatchCollection matchesY = r.Matches(second);

            //If a string has no int at all
            //just proceed with a regular string comparison.

            if (matchesX.Count == 0 || matchesY.Count == 0)
            {
                return first.CompareTo(second);
            }

            // Only the shared count of digit runs is compared. If all of them are equal, the plain
            // string comparison below decides.
            for (int i = 0; i < Math.Min(matchesX.Count, matchesY.Count); i++)
            {
                if (!matchesX[i].Success || !matchesY[i].Success)
                {
                    continue;   // some error
                }
                // Compares the digit text, so "07" and "7" differ here and then tie numerically at
                // the parse below.
                if (matchesX[i].Groups[0].Value == matchesY[i].Groups[0].Value)
                {
                    //If they're even go to the next iteration.
                    continue;   // go to next number
                }
                else
                {
                    // BigInteger takes digit runs of any length, e.g. "99999999999".
                    return BigInteger.Parse(matchesX[i].Groups[0].Value).CompareTo(BigInteger.Parse(matchesY[i].Groups[0].Value));
                }
            }

            return first.CompareTo(second);
        }
    }
}
