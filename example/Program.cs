/*
 * Command-line demo of the Utilities.Extensions helpers: it strips HTML from the second argument,
 * collapses its whitespace, prints the text and its MD5 hash, then AES-encrypts it with the first
 * argument as password and decrypts it back.
 */
using System;
using System.Text;
using Utilities.Extensions;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // At least two arguments are needed; with fewer, indexing args throws
            // IndexOutOfRangeException.
            var password = args[0];
            var cleaned = args[1].DeHTML().SquashWhiteSpaces();
            Console.WriteLine("Cleaned:   " + cleaned);
            Console.WriteLine("MD5:       " + TempManager.GetMD5Hash(cleaned));

            var aes = new CryptoAES();
            var encrypted = aes.Encrypt(Encoding.UTF8.GetBytes(cleaned), password);
            Console.WriteLine("Encrypted: " + encrypted.ToCsvString());

            var decrypted = aes.Decrypt(encrypted, password);
            Console.WriteLine("Decrypted: " + Encoding.UTF8.GetString(decrypted));
        }
    }
}
