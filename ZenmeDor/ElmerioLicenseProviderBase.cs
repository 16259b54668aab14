/*
 * Builds and reads the binary license container. The license XML is encrypted with a fresh 256-bit
 * Rijndael key and IV, the ciphertext is signed with RSA over SHA1, and the Rijndael key and IV
 * are wrapped with RSA; all four pieces are written as Int32-length-prefixed blocks. GetLicense
 * reads the container from isolated storage when a stored copy exists and otherwise from the
 * subclass's embedded resource, checks the signature with LicensePublicKey, unwraps the key and IV
 * with LicenseDecryptionKey, deserializes the license and runs its validator. ImportLicense
 * replaces the stored copy, which from then on takes precedence over the embedded one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Xml.Serialization;

namespace ZenmeDor
{
    /// <summary>
    /// Use this as the base class of your license provider.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ElmerioLicenseProviderBase<T> : LicenseProvider
		where T : ElmerioLicenseBase<T>
	{
		/// <summary>
		/// Message for the exception raised when the signature does not match the encrypted
		/// payload.
		/// </summary>
		private const string _InvalidLicenseSignature = "Invalid license signature";

        /// <summary>
        /// Reassigned on every store lookup; it holds the same literal that the license base class
        /// uses for its own store.
        /// </summary>
        private string _LicensingUrl;

		/// <summary>
		/// Key size in bits for the symmetric layer: 256 bits gives a 32-byte key, while the IV
		/// follows the default 128-bit block size and so is 16 bytes.
		/// </summary>
		private const int _RijndaelKeySize = 256;

//*******************************************************************
		/// <summary>
		/// Gets the license public key.
		/// </summary>
		/// <value>The license public key.</value>
		protected abstract RSAParameters LicensePublicKey
		{
			// Verifies signatures, so it must be the public half of the key passed as
			// signParameters to WriteLicense.
			get;
		}

		/// <summary>
		/// Gets the license decryption key.
		/// </summary>
		/// <value>The license decryption key.</value>
		protected abstract RSAParameters LicenseDecryptionKey
		{
			// Must hold the private key matching encryptParameters in WriteLicense, because it
			// decrypts the wrapped Rijndael key and IV.
			get;
		}

		/// <summary>
		/// Gets the package activation license file name.
		/// </summary>
		/// <value>The name of the license file.</value>
		protected abstract string LicenseFileName
		{
			// Name of the file in the isolated store that holds an imported license.
			get;
		}

		/// <summary>
		/// Gets the provider license URL.
		/// </summary>
		/// <value>The provider license URL.</value>
		protected abstract string ProviderLicenseUrl
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether [stored license exists].
		/// </summary>
		/// <value>
		/// <c>true</c> if [stored license exists]; otherwise, <c>false</c>.
		/// </value>
		private bool StoredLicenseExists
		{
			get
			{
				var isolatedStorageFile = CreateIsolatedStorageFile();
				var licenseFileNames = isolatedStorageFile.GetFileNames(LicenseFileName);
				var licenseFileExists = licenseFileNames.Length >= 1;
				return licenseFileExists;
			}
		}

//*******************************************************************
		/// <summary>
		/// Gets a license for the provided type.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="type">The type.</param>
		/// <param name="instance">The instance.</param>
		/// <param name="allowExceptions">if set to <see langword="true" /> then exceptions are allowed.</param>
		/// <returns>An instance of <see cref="License" />.</returns>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
            T license = null;
            try
            {
                license = GetElmerioLicense(type, instance);
                var licenseValidator = license.LicenseValidator;
                // A validator signals failure by throwing, so the catch below handles it on the
                // same path as a load or signature failure.
                if (licenseValidator != null)
                    licenseValidator.ValidateLicense(license, type, instance);
            }
			catch (Exception)
			{
				// With allowExceptions false, every failure (a missing file, a bad signature or a
				// failed validation) becomes a null license; with it true, the original exception
				// propagates.
				if (allowExceptions)
					throw;
				license = null;
			}
		    return license;
		}

//*******************************************************************
		/// <summary>
		/// Writes the license.
		/// </summary>
		/// <param name="license">The license.</param>
		/// <param name="licenseStream">The license stream.</param>
		/// <param name="signParameters">The sign parameters.</param>
		/// <param name="encryptParameters">The encrypt parameters.</param>
		public void WriteLicense(T license, Stream licenseStream, RSAParameters signParameters, RSAParameters encryptParameters)
		{
		    // SignData needs the private part of signParameters, whereas Encrypt only needs the
		    // public part of encryptParameters.
		    var signProvider = new RSACryptoServiceProvider();
            signProvider.ImportParameters(signParameters);

            var encryptProvider = new RSACryptoServiceProvider();
            encryptProvider.ImportParameters(encryptParameters);

            var serializer = new XmlSerializer(typeof(T));
            // A new key and IV are generated for each license, so writing the same license twice
            // yields different ciphertexts.
            var rijndael = new RijndaelManaged { KeySize = _RijndaelKeySize };
            rijndael.GenerateIV();
            rijndael.GenerateKey();

            using (var serializationStream = new MemoryStream())
		    {
		        var encryptor = rijndael.CreateEncryptor();
		        // Disposing the CryptoStream flushes the final padded block, so the array is taken
		        // only after this using block ends; taken earlier, it would lack the last block.
		        using (var cryptoStream = new CryptoStream(serializationStream, encryptor, CryptoStreamMode.Write))
		        {
		            serializer.Serialize(cryptoStream, license);
		        }
		        serializationStream.Close();
		        // ToArray still returns the contents after the MemoryStream has been closed.
		        var serializationByteArray = serializationStream.ToArray();
		        var hash = new SHA1CryptoServiceProvider();
		        // The signature covers the encrypted bytes, so LoadLicenseFromStream can check it
		        // before decrypting anything.
		        var signature = signProvider.SignData(serializationByteArray, hash);

                // Receives the same array that is written below, after the signature has already
                // been computed.
                PostTransformArray(serializationByteArray);

                var rijndaelIV = rijndael.IV;
                // The false flag selects PKCS#1 v1.5 padding; LoadLicenseFromStream decrypts with
                // the same flag.
                var encryptedIV = encryptProvider.Encrypt(rijndaelIV, false);
                var rijndaelKey = rijndael.Key;
                var encyrptedKey = encryptProvider.Encrypt(rijndaelKey, false);

                // Block order is signature, payload, IV, key, each written as a 4-byte
                // little-endian length followed by the bytes; a 128-byte signature, for example,
                // becomes 80 00 00 00 followed by 128 bytes. Disposing the writer also closes
                // licenseStream.
                using (var binaryWriter = new BinaryWriter(licenseStream))
                {
                    {
                        var length = signature.Length;
                        binaryWriter.Write(length);
                        binaryWriter.Write(signature);
                    }

                    {
                        var length = serializationByteArray.Length;
                        binaryWriter.Write(length);
                        binaryWriter.Write(serializationByteArray);
                    }

                    {
                        var length = encryptedIV.Length;
                        binaryWriter.Write(length);
                        binaryWriter.Write(encryptedIV);
                    }

                    {
                        var length = encyrptedKey.Length;
                        binaryWriter.Write(length);
                        binaryWriter.Write(encyrptedKey);
                    }
                }
            }
		}

        /// <summary>
        /// Intended to be overridden to post-transform any license
        /// array used during creation.
        /// </summary>
        /// <param name="licenseArray"></param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "This is an abstract method - descendant class must handle any localization.")]
        protected virtual void PostTransformArray(byte[] licenseArray)
        {
            // Intended to be overridden
        }

		/// <summary>
		/// Retrieves an instance of the license from the package license stream.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="instance">The instance.</param>
		/// <returns></returns>
		private T GetElmerioLicense(Type type, object instance)
		{
            Stream licenseStream;
            // A stored license, once present, is always used instead of the embedded one.
            if (!StoredLicenseExists)
                licenseStream = GetEmbeddedLicenseStream();
            else
                licenseStream = GetStoredLicenseStream();

            using (licenseStream)
            {
                try
                {
                    var license = LoadLicenseFromStream(licenseStream, type, instance);
                    return license;
                }
                finally
                {
                    licenseStream.Close();
                }
            }
        }

        private T LoadLicenseFromStream(Stream licenseStream, Type type, object instance)
        {
            using (var binaryReader = new BinaryReader(licenseStream))
            {
                // Blocks are read back in the order WriteLicense wrote them; ReadInt32 throws
                // EndOfStreamException if the data ends before a length prefix.
                var signatureLength = binaryReader.ReadInt32();
                var signatureByteArray = binaryReader.ReadBytes(signatureLength);

                var serializationLength = binaryReader.ReadInt32();
                var serializationByteArray = binaryReader.ReadBytes(serializationLength);

                var encryptedIVLength = binaryReader.ReadInt32();
                var encryptedIVByteArray = binaryReader.ReadBytes(encryptedIVLength);

                var encryptedKeyLength = binaryReader.ReadInt32();
                var encryptedKeyByteArray = binaryReader.ReadBytes(encryptedKeyLength);

                var signProvider = new RSACryptoServiceProvider();
                signProvider.ImportParameters(LicensePublicKey);
                var hash = new SHA1CryptoServiceProvider();
                // Checked before any RSA decryption or XML parsing, so a payload that does not
                // match its signature is rejected with ElmerioLicenseException.
                var signatureOK = signProvider.VerifyData(serializationByteArray, hash, signatureByteArray);
                if (!signatureOK)
                    throw new ElmerioLicenseException(type, instance, _InvalidLicenseSignature);

                var encryptProvider = new RSACryptoServiceProvider();
                encryptProvider.ImportParameters(LicenseDecryptionKey);
                // Recovers the 16-byte IV and the 32-byte key that WriteLicense wrapped; a
                // LicenseDecryptionKey that does not match the wrapping key makes Decrypt throw.
                var clearIV = encryptProvider.Decrypt(encryptedIVByteArray, false);
                var clearKey = encryptProvider.Decrypt(encryptedKeyByteArray, false);

                var rijndael = new RijndaelManaged { KeySize = _RijndaelKeySize, IV = clearIV, Key = clearKey };

                using (var serializationStream = new MemoryStream(serializationByteArray))
                {
                    var decryptor = rijndael.CreateDecryptor();
                    using (var cryptoStream = new CryptoStream(serializationStream, decryptor, CryptoStreamMode.Read))
                    {
                        var serializer = new XmlSerializer(typeof(T));
                        // Deserialization goes through T's ReadXml, which also rebuilds the
                        // validator from its type name.
                        var license = (T)serializer.Deserialize(cryptoStream);
                        return license;
                    }
                }
            }
        }

		/// <summary>
		/// Gets the package license stream that is embedded in the package as a resource.
		/// </summary>
		/// <returns></returns>
		protected abstract Stream GetEmbeddedLicenseStream();

        private Stream GetStoredLicenseStream()
        {
            // Opens the existing file; GetElmerioLicense calls this only after StoredLicenseExists
            // has confirmed the file is there.
            return GetActivationStream(FileMode.Open);
        }

        /// <summary>
        /// Gets a stream on the license file kept in isolated storage.
        /// </summary>
        /// <returns></returns>
        private Stream GetActivationStream(FileMode mode)
        {
            var isolatedStorageFile = CreateIsolatedStorageFile();
            var stream = new IsolatedStorageFileStream(LicenseFileName, mode, isolatedStorageFile);
            return stream;
        }

        private IsolatedStorageFile CreateIsolatedStorageFile()
        {
            _LicensingUrl = "http://licensing.example/licensing";

            // Same scope and licensing literal as the license's activation store, but with
            // ProviderLicenseUrl as the assembly identity.
            var isolatedStorageFile = IsolatedStorageFile.GetStore(
                IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly,
                new Url(_LicensingUrl), new Url(ProviderLicenseUrl));
            return isolatedStorageFile;
        }

        public Stream GetStoredLicenseSaveStream()
        {
            // FileMode.Create overwrites any license stored earlier.
            return GetActivationStream(FileMode.Create);
        }

        public void ImportLicense(Stream importLicenseStream)
        {
            if (importLicenseStream == null)
                throw new ArgumentNullException("importLicenseStream");

            // The bytes are stored exactly as given and are checked only when GetLicense later
            // loads them.
            using (var saveLicenseStream = GetStoredLicenseSaveStream())
            {
                StreamCopier.CopyStreams(importLicenseStream, saveLicenseStream);
            }
        }

        public T LoadLicense(Stream licenseStream)
        {
            // The provider's own type and instance serve only to label the ElmerioLicenseException
            // raised if the signature check fails.
            var type = GetType();
            var license = LoadLicenseFromStream(licenseStream, type, this);
            return license;
        }
    }
}
