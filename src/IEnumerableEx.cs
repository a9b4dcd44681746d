/*
 * Joins the string forms of a sequence's items with commas, so 1, 2, 3 gives "1,2,3" and an empty
 * sequence gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Utilities.Extensions
{
    public static class IEnumerableEx
    {
        public static string ToCsvString<T>(this IEnumerable<T> xs)
        {
            var sb = new StringBuilder();
            var count = 0;
            foreach (var x in xs)
            {
                // A null item throws a NullReferenceException here.
                sb.Append(x.ToString());
                if (count != xs.Count() - 1)
                {
                    sb.Append(",");
                }
                ++count;
            }

            return sb.ToString();
        }
    }
}
