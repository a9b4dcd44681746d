/*
 * Checks that CryptoAES gives the original bytes back only with the password used to encrypt them;
 * a different password must throw CryptographicException.
 */
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace Utilities.Extensions.Tests
{
    public class CryptoAESTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheBytesBackOnlyWithThePassword()
        {
            var aes = new CryptoAES();
            var plain = Encoding.UTF8.GetBytes("The quick brown fox jumps over the lazy dog");

            var encrypted = aes.Encrypt(plain, "secret");

            // Output equal to the input would fail here, so a no-op cipher cannot pass.
            Assert.NotEqual(plain, encrypted);
            Assert.Equal(plain, aes.Decrypt(encrypted, "secret"));
            Assert.Throws<CryptographicException>(() => aes.Decrypt(encrypted, "wrong"));
        }
    }
}
