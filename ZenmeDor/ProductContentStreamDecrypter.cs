using System;
using System.IO;
using System.Security.Cryptography;

namespace ZenmeDor
{
    /// <summary>
    ///   Integration class to facilitate encryption and decryption of content streams from one type to a different type
    ///   involving encryption/de-encryption respectively.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public class ProductContentStreamDecrypter<T>
        where T : ElmerioLicenseBase<T>
    {
        private readonly T _License;

        /// <summary>
        ///   Constructor that initializes the instance using the passed in <paramref name = "licenseDetails" />.
        ///   <paramref name = "licenseDetails" /> cannot be null.
        /// </summary>
        /// <param name = "licenseDetails"></param>
        public ProductContentStreamDecrypter(T licenseDetails)
        {
            if (licenseDetails == null)
            {
                throw new ArgumentNullException("licenseDetails");
            }
            _License = licenseDetails;
        }

        /// <summary>
        ///   Decrypts the provided <paramref name = "sourceStream" /> to the provided <paramref name = "destinationStream" />. Neither stream can be null.
        /// </summary>
        /// <param name = "sourceStream"></param>
        /// <param name = "destinationStream"></param>
        public void DecryptStream(Stream sourceStream, Stream destinationStream)
        {
            if (sourceStream == null)
            {
                throw new ArgumentNullException("sourceStream");
            }
            if (destinationStream == null)
            {
                throw new ArgumentNullException("destinationStream");
            }
            // Key, IV and key size all come from the licence, so a different licence cannot
            // decrypt the content. The key size is set before the key, whose length must match it.
            var cryptoProvider = new RijndaelManaged();
            cryptoProvider.KeySize = _License.KeySize;
            cryptoProvider.Key = _License.ProductEncryptKey;
            cryptoProvider.IV = _License.ProductEncryptIV;
            // Uses the provider's default mode and padding, so the content must have been
            // encrypted with the same settings.
            ICryptoTransform transform = cryptoProvider.CreateDecryptor();
            // Disposing the CryptoStream also closes the source stream. The destination stream is
            // left open for the caller.
            using (var cryptoStream = new CryptoStream(sourceStream, transform, CryptoStreamMode.Read))
            {
                StreamCopier.CopyStreams(cryptoStream, destinationStream);
            }
        }
    }
}
