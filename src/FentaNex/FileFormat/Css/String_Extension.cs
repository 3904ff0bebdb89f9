/*
 * Merges two space-separated CSS class lists into one.
 */
using System;
using System.Linq;
using System.Text;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Css
{
    public static class String_Extension
    {
        public static string JoinCssClass(this string strA, string strB)
        {
            if (strA.IsEmpty()) return strB;
            if (strB.IsEmpty()) return strA;

            string[] arrA = strA.SplitByWhiteSpaces();
            string[] arrB = strB.SplitByWhiteSpaces();

            StringBuilder sb = new StringBuilder();
            foreach (string s in arrA) sb.Append(s).Append( " ");

            // A's classes keep their order, including repeats; B adds only classes A lacks, so "a
            // b" and "b c" give "a b c".
            foreach (string s in arrB.Where(a => !arrA.Contains(a)))  sb.Append(s).Append( " ");

            return sb.ToString().Trim();
        }
    }
}
