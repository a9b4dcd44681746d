/*
 * Encrypts and decrypts byte arrays with AES using a 256-bit key in CBC mode, deriving both the
 * key and the IV from a password. Encrypt and Decrypt follow one pattern: each configures a fresh
 * RijndaelManaged through SetupAES, writes the whole input through a CryptoStream into a
 * MemoryStream, and returns that stream's bytes. Because the IV is derived from the password as
 * well, the same password and input give the same ciphertext, and Decrypt needs only the password
 * that Encrypt used.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utilities.Extensions
{
    public class CryptoAES
    {
        public byte[] Encrypt(byte[] src, string password)
        {
            byte[] encrypted = null;

            using (var buffer = new MemoryStream())
            {
                using (var AES = new RijndaelManaged())
                {
                    SetupAES(AES, password);

                    using (var cryptor = new CryptoStream(buffer,
                                                          AES.CreateEncryptor(),
                                                          CryptoStreamMode.Write))
                    {
                        cryptor.Write(src, 0, src.Length);
                        // Closing flushes the final padded block into the buffer, so ToArray must
                        // come after this call; a closed MemoryStream still allows ToArray.
                        cryptor.Close();
                    }

                    encrypted = buffer.ToArray();
                }
            }

            return encrypted;
        }

        public byte[] Decrypt(byte[] src, string password)
        {
            byte[] decrypted = null;

            using (var buffer = new MemoryStream())
            {
                using (var AES = new RijndaelManaged())
                {
                    SetupAES(AES, password);

                    using (var decryptor = new CryptoStream(buffer,
                                                            AES.CreateDecryptor(),
                                                            CryptoStreamMode.Write))
                    {
                        decryptor.Write(src, 0, src.Length);
                        // Closing checks and removes the padding, so a wrong password can surface
                        // here as a CryptographicException.
                        decryptor.Close();
                    }

                    decrypted = buffer.ToArray();
                }
            }

            return decrypted;
        }

        private void SetupAES(RijndaelManaged AES, string password)
        {
            var salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            var keySize = 256;
            var blockSize = 128;
            AES.KeySize = keySize;
            AES.BlockSize = blockSize;

            var bytes = UTF8Encoding.UTF8.GetBytes(password);

            var sha = SHA256.Create();
            // The password is hashed to 32 bytes with SHA-256 first, so the key derivation always
            // gets a fixed-size input whatever the password length.
            bytes = sha.ComputeHash(bytes);

            // Successive GetBytes calls continue one PBKDF2 output stream of 1000 iterations, so
            // the key is the first 32 bytes and the IV the following 16.
            var pdb = new Rfc2898DeriveBytes(bytes, salt, 1000);
            // 256 >> 3 gives 32 key bytes, and 128 >> 3 below gives 16 IV bytes.
            AES.Key = pdb.GetBytes(keySize >> 3); // size as bytes
            AES.IV = pdb.GetBytes(blockSize >> 3);

            AES.Mode = CipherMode.CBC;
        }

    }
}
