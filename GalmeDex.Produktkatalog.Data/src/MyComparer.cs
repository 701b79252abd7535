/*
 * Orders names so that runs of digits compare by value. The i-th numbers of both names are
 * compared in turn, and plain culture-sensitive string comparison decides only when either name
 * has no digits or all shared positions match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;

namespace GalmeDex.Produktkatalog.Data
{
    public class MyComparer: IComparer<object>
    {
        public int Compare(object a, object b)
        {
            string n = a.ToString();
            string x = b.ToString();
            // capture all numbers: 
            Regex r = new Regex(@"\d+");
            MatchCollection nm = r.Matches(n);
            MatchCollection xm = r.Matches(x);
            if (nm.Count!=0 && xm.Count != 0)
            {
                // compare all numbers
                for (int i = 0; i < Math.Min(nm.Count, xm.Count); i++)
                {
                    if (nm[i].Success && xm[i].Success)
                    {
                        // Identical digit text moves on to the next number. Otherwise "Teil 9"
                        // against "Teil 10" compares 9 with 10 and returns a negative result,
                        // although text order would put "10" first.
                        if (nm[i].Groups[0].Value == xm[i].Groups[0].Value) continue;
                        // Numbers are compared by value, not as text, however many digits they
                        // have.
                        return BigInteger.Parse(nm[i].Groups[0].Value).CompareTo(BigInteger.Parse(xm[i].Groups[0].Value));
                    }
                }
            }
            // compare whole names alphabetically: 
            return n.CompareTo(x);
              
        }
    }
}
