using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace Utilities.Extensions
{
    public static class StringEx
    {
        /// <summary>
        /// Removes whitespaces from a string, including: newlines, line-feeds, carriage returns,
        /// spaces, horizontal and vertical tabs, and formfeeds.
        /// </summary>
        /// <param name="str">The input string from which to remove whitespaces.</param>
        public static string RemoveWhiteSpaces(this string str)
        {
            StringBuilder newStr = new StringBuilder();

            // Only these six ASCII characters are dropped; other Unicode whitespace, such as a
            // non-breaking space, is kept. This differs from SquashWhiteSpaces.
            for (int i = 0; i < str.Length; ++i)
            {
                char ch = str[i];

                switch (ch)
                {
                    default: newStr.Append(ch); break;

                    case '\u0009': break;   // Horizontal tab; \t in C#.
                    case '\u000A': break;   // Line feed ; \n
                    case '\u000B': break;   // Vertical tab.
                    case '\u000C': break;   // Formfeed.
                    case '\u000D': break;   // Carriage return; \r
                    case '\u0020': break;   // Space.
                }
            }

            return newStr.ToString();
        }

        /// <summary>
        /// Squashes any run of whitespace into a single space.
        /// </summary>
        /// <param name="str">The input string to squash.</param>
        public static string SquashWhiteSpaces(this string str)
        {
            // "\s" also matches Unicode whitespace, so "a \t\r\n b" becomes "a b".
            return Regex.Replace(str, @"\s+", " ");
        }

        /// <summary>
        /// Removes HTML tags like <span> from a string, and replaces them with nothing.
        /// </summary>
        /// <param name="str">The string to process.</param>
        /// <returns>The string without the HTML tags.</returns>
        public static string DeHTML(this string str)
        {
            // Drops everything from '<' to the next '>', so plain text like "1 < 2 > 0" becomes "1
            // 0". A '<' with no closing '>' is kept.
            return Regex.Replace(str, @"<[^>]*>", string.Empty);
        }

        /// <summary>
        /// Remove characters from an existing string.
        /// </summary>
        /// <param name="str">An existing string.</param>
        /// <param name="toRemove">A collection of characters to remove from the string.</param>
        /// <returns>The string without the characters in <paramref name="toRemove"/>.</returns>
        public static string RemoveChars(this string str, IEnumerable<char> toRemove)
        {
            StringBuilder newStr = new StringBuilder();

            for (int i = 0; i < str.Length; ++i)
            {
                char ch = str[i];

                // Contains runs once per character; it is linear unless toRemove is a set.
                if (!toRemove.Contains(ch))
                {
                    newStr.Append(ch);
                }
            }

            return newStr.ToString();
        }

        /// <summary>
        /// Replaces characters with a single other character.
        /// </summary>
        /// <param name="str">The existing string.</param>
        /// <param name="toRemove">A collection of characters to replace.</param>
        /// <param name="replacement">A character to replace with.</param>
        /// <returns>The resulting string.</returns>
        public static string ReplaceCharsWith(this string str, IEnumerable<char> toRemove, char replacement)
        {
            StringBuilder newStr = new StringBuilder();

            for (int i = 0; i < str.Length; ++i)
            {
                char ch = str[i];

                if (toRemove.Contains(ch))
                {
                    newStr.Append(replacement);
                }
                else
                {
                    newStr.Append(ch);
                }
            }

            return newStr.ToString();
        }

        /// <summary>
        /// Reverses a string using Array.Reverse
        /// </summary>
        /// <param name="str">String to reverse.</param>
        /// <returns>Reversed string.</returns>
        public static string Reverse(this string str)
        {
            // Reverses UTF-16 code units, so a surrogate pair comes out in the wrong order.
            char[] charArray = str.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Trunctuate a string to a specific length.
        /// </summary>
        /// <param name="str">String to trunctuate.</param>
        /// <param name="maxLength">Length to truncate the string to.</param>
        public static string Truncate(this string str, int maxLength)
        {
            // Counts UTF-16 code units; a negative maxLength throws ArgumentOutOfRangeException.
            return str.Substring(0, Math.Min(str.Length, maxLength));
        }

        /// <summary>
        /// Returns an empty list for a blank path or a missing file instead of throwing. Each line
        /// is trimmed, and empty lines are skipped.
        /// </summary>
        public static List<string> InitSentences(string sentencesFile)
        {
            List<string> sentences = new List<string>();
            if (!string.IsNullOrWhiteSpace(sentencesFile) && File.Exists(sentencesFile))
            {
                using (StreamReader sr = new StreamReader(sentencesFile))
                {
                    string text;
                    while ((text = sr.ReadLine()) != null)
                    {
                        string sentence = text.Trim();
                        if (!string.IsNullOrEmpty(sentence))
                            sentences.Add(sentence);
                    }
                    sr.Close();
                }
            }
            return sentences;
        }
    }
}
