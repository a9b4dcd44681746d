/*
 * Builds paths under the system temp folder and produces signatures of remote or local resources,
 * dictionaries keyed by the Resource_ constants, which can be reduced to an MD5 hex string.
 * GetUriSignature sends a HEAD request and keeps the URI plus the ETag, Content-Type,
 * Content-Length and Last-Modified headers that the response carries; GetFileSignature fills the
 * same keys from file metadata. Hashing a signature joins its values with colons, so two
 * signatures hash equal when their values match in the same enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Net;

namespace Utilities.Extensions
{
    public static class TempManager
    {
        public const string Resource_URI = "URI";
        public const string Resource_ContentType = "Content-Type";
        public const string Resource_ContentLength = "Content-Length";
        public const string Resource_ETag = "ETag";
        public const string Resource_LastModified = "Last-Modified";

        public static string GetTempFolder(params string[] folderNames)
        {
            // The temp path goes first, so ("app", "cache") gives the temp folder followed by app
            // and then cache.
            string[] names = new string[folderNames.Length + 1];
            names[0] = Path.GetTempPath();
            folderNames.CopyTo(names, 1);
            return Path.Combine(names);
        }

        public static Dictionary<string, string> GetUriSignature(WebRequest webRequest)
        {
            Dictionary<string, string> signature = new Dictionary<string, string>();

            // HEAD asks for headers only, so no body is downloaded; the caller's request object is
            // changed in place.
            webRequest.Method = "HEAD";
            signature.Add(Resource_URI, webRequest.RequestUri.ToString());

            using (WebResponse resp = webRequest.GetResponse())
            {
                foreach (var key in resp.Headers)
                {
                    // Header names are matched case-insensitively but stored under the constant's
                    // own spelling.
                    if (0 == string.Compare(Resource_ETag, (string)key, StringComparison.OrdinalIgnoreCase))
                        signature.Add(Resource_ETag, resp.Headers[(string)key]);
                    if (0 == string.Compare(Resource_ContentType, (string)key, StringComparison.OrdinalIgnoreCase))
                        signature.Add(Resource_ContentType, resp.Headers[(string)key]);
                    if (0 == string.Compare(Resource_ContentLength, (string)key, StringComparison.OrdinalIgnoreCase))
                        signature.Add(Resource_ContentLength, resp.Headers[(string)key]);
                    if (0 == string.Compare(Resource_LastModified, (string)key, StringComparison.OrdinalIgnoreCase))
                        signature.Add(Resource_LastModified, resp.Headers[(string)key]);
                }
            }

            return signature;
        }

        public static Dictionary<string, string> GetUriSignature(string uri)
        {
            return GetUriSignature(WebRequest.Create(uri));
        }

        public static Dictionary<string, string> GetFileSignature(string file)
        {
            Dictionary<string, string> signature = new Dictionary<string, string>();

            FileInfo fi = new FileInfo(file);
            if (fi.Exists)
            {
                signature.Add(Resource_URI, fi.FullName);
                signature.Add(Resource_ContentType, fi.Extension);
                signature.Add(Resource_LastModified, fi.LastWriteTimeUtc.ToString());
                // The file length fills the ETag slot, the extension fills Content-Type, and the
                // last write time, formatted in the current culture, fills Last-Modified.
                signature.Add(Resource_ETag, fi.Length.ToString());
            }

            return signature;
        }

        public static string GetMD5Hash(Dictionary<string, string> signature)
        {
            List<string> list = new List<string>();
            // Keys are dropped; only the values are hashed, in the dictionary's enumeration order.
            foreach (var kvp in signature)
            {
                list.Add(kvp.Value);
            }
            return GetMD5Hash(list.ToArray());
        }

        public static string GetMD5Hash(params string[] input)
        {
            // Create a new MD5 hasher.
            MD5 md5Hasher = MD5.Create();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < input.Length; ++i)
            {
                string s = input[i];
                // A colon follows every value but the last, so ("a", "b") hashes the text "a:b".
                sb.AppendFormat(i == input.Length - 1 ? "{0}" : "{0}:", s);
            }
            string strHash = sb.ToString(); // form the string that will be hashed.
            byte[] bufHash = UTF8Encoding.UTF8.GetBytes(strHash);
            byte[] bufRes = md5Hasher.ComputeHash(bufHash);

            sb.Clear();

            // Convert the byte data to string
            for (int i = 0; i < bufRes.Length; i++)
            {
                // Each of the 16 MD5 bytes becomes two lowercase hex digits, giving a 32-character
                // string.
                sb.Append(bufRes[i].ToString("x2"));
            }

            string hex = sb.ToString();

            return hex;
        }

        public static string GetPathWithoutExtension(string path)
        {
            // For dir/file.txt this gives dir/file, keeping the folder and dropping only the
            // extension.
            return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
        }

    }
}
