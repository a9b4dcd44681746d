/*
 * Checks that TempManager builds a file signature from the path, the extension and the length, and
 * that its MD5 hash changes when the file grows. It also checks the hash and path helpers against
 * fixed results.
 */
using System.IO;
using Xunit;

namespace Utilities.Extensions.Tests
{
    public class TempManagerTests
    {
        [Fact]
        public void FileSignatureAndItsHashFollowTheFile()
        {
            // The random name keeps runs apart, and the .txt suffix gives a known content-type
            // entry.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            try
            {
                File.WriteAllText(file, "12345");
                var signature = TempManager.GetFileSignature(file);
                var hash = TempManager.GetMD5Hash(signature);

                Assert.Equal(file, signature[TempManager.Resource_URI]);
                Assert.Equal(".txt", signature[TempManager.Resource_ContentType]);
                // Five one-byte characters, so the entry is expected to hold the file length, 5.
                Assert.Equal("5", signature[TempManager.Resource_ETag]);

                File.AppendAllText(file, "678");
                // Appending three bytes changes the length entry, and so the hash of the
                // signature.
                Assert.NotEqual(hash, TempManager.GetMD5Hash(TempManager.GetFileSignature(file)));
            }
            finally
            {
                File.Delete(file);
            }

            // This runs after the finally block, so the file is gone and an empty signature is
            // expected.
            Assert.Empty(TempManager.GetFileSignature(file));
        }

        [Fact]
        public void MD5HashAndPathsAreBuiltAsExpected()
        {
            // Several strings are hashed together and compared as 32 lowercase hex digits.
            Assert.Equal("545f279de5fd54442b6476658181689d", TempManager.GetMD5Hash("x", "y", "z"));
            // The parts are appended to the temp path, which ends in a separator, and no separator
            // is added at the end.
            Assert.Equal(Path.GetTempPath() + "a" + Path.DirectorySeparatorChar + "b", TempManager.GetTempFolder("a", "b"));
            Assert.Equal(Path.Combine("dir", "file"), TempManager.GetPathWithoutExtension(Path.Combine("dir", "file.txt")));
        }
    }
}
