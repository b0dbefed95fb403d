using System;
using System.Collections;

namespace GalroRa.WinMLib.Comparers
{
    /// <summary>
    /// Compares strings in natural order: runs of digits are compared by their numeric value and
    /// the rest ordinally ignoring case, so "COM2" sorts before "COM10". Null sorts first.
    /// </summary>
    public class NumericComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            string a = x as string;
            string b = y as string;
            if (a == null || b == null)
            {
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            }

            int i = 0;
            int j = 0;
            while (i < a.Length && j < b.Length)
            {
                if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                {
                    int startA = i;
                    int startB = j;
                    while (i < a.Length && char.IsDigit(a[i])) i++;
                    while (j < b.Length && char.IsDigit(b[j])) j++;
                    string numA = a.Substring(startA, i - startA).TrimStart('0');
                    string numB = b.Substring(startB, j - startB).TrimStart('0');
                    // Without leading zeros the longer run is the larger number; equal lengths
                    // compare digit by digit.
                    int result = numA.Length != numB.Length ? numA.Length.CompareTo(numB.Length) : string.CompareOrdinal(numA, numB);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    int result = char.ToUpperInvariant(a[i]).CompareTo(char.ToUpperInvariant(b[j]));
                    if (result != 0)
                    {
                        return result;
                    }
                    i++;
                    j++;
                }
            }
            return (a.Length - i).CompareTo(b.Length - j);
        }
    }
}
