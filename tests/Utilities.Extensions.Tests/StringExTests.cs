/*
 * Checks the StringEx cleaning helpers against fixed inputs, and InitSentences against a temporary
 * file, a missing path and a blank path.
 */
using System.IO;
using Xunit;

namespace Utilities.Extensions.Tests
{
    public class StringExTests
    {
        [Fact]
        public void CleaningMethodsGiveTheExpectedStrings()
        {
            // Tab, newline, vertical tab, form feed, carriage return and space must all be
            // removed.
            Assert.Equal("abcdefg", "a\tb\nc\vd\fe\rf g".RemoveWhiteSpaces());
            // Each mixed run of whitespace, CRLF included, collapses to a single space.
            Assert.Equal("a b c", "a \t\n b\r\n  c".SquashWhiteSpaces());
            Assert.Equal("Hello world", "<p>Hello <b>world</b></p>".DeHTML());
            Assert.Equal("hll wrld", "hello world".RemoveChars("eo"));
            Assert.Equal("h_ll_ w_rld", "hello world".ReplaceCharsWith("eo", '_'));
            Assert.Equal("cba", "abc".Reverse());
            Assert.Equal("ab", "abc".Truncate(2));
            // A limit longer than the string leaves it whole instead of throwing.
            Assert.Equal("abc", "abc".Truncate(10));
        }

        [Fact]
        public void InitSentencesReadsTrimmedNonEmptyLines()
        {
            var file = Path.GetTempFileName();
            try
            {
                // Only the three texts should come back, trimmed and in order; the empty line and
                // the spaces-only line are dropped.
                File.WriteAllText(file, "  First one.  \n\n   \nSecond one.\n\tThird.\n");

                Assert.Equal(new[] { "First one.", "Second one.", "Third." }, StringEx.InitSentences(file));
                // A missing file and a blank path both give an empty result, not an exception.
                Assert.Empty(StringEx.InitSentences(file + ".missing"));
                Assert.Empty(StringEx.InitSentences(" "));
            }
            finally
            {
                // Deleting in finally keeps a failed assert from leaving the temporary file
                // behind.
                File.Delete(file);
            }
        }
    }
}
