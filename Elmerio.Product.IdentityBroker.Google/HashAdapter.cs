/*
 * Turns a string into a lowercase hexadecimal digest. The text is encoded as UTF-8 and hashed by
 * an algorithm taken from a factory delegate, and each hash byte is written as two hex digits. The
 * default constructor uses SHA1, and the other constructor accepts any factory.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class HashAdapter : IValueAdapter<string, string>
    {
        public HashAdapter()
        {
            _GetHashAlgorithm = SHA1.Create;
        }

        /// <summary>
        /// Transform disposes each instance the delegate returns, so the delegate should hand out a
        /// fresh algorithm on every call rather than a shared one.
        /// </summary>
        public HashAdapter(Func<HashAlgorithm> getHashAlgorithm)
        {
            if (getHashAlgorithm == null) throw new ArgumentNullException("getHashAlgorithm");

            _GetHashAlgorithm = getHashAlgorithm;
        }

        #region Implementation of IValueAdapter<string,string>

        public string Transform(string sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            using (var algorithm = _GetHashAlgorithm.Invoke())
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(sourceValue)))
            {
                byte[] data = algorithm.ComputeHash(stream);

                var sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                foreach (byte t in data)
                {
                    // "x2" pads each byte to two lowercase digits, so byte 10 becomes "0a" and
                    // SHA1's 20 bytes give a 40-character string.
                    sBuilder.Append(t.ToString("x2"));
                }

                // Return the hexadecimal string. 
                return sBuilder.ToString();
            }
        }

        #endregion

        private readonly Func<HashAlgorithm> _GetHashAlgorithm;
    }
}
