/*
 * Turns Base64 ciphertext held in an XML attribute back into text, and turns text into Base64
 * ciphertext, using a Rijndael transform built from the shared Key and IV fields. The attribute
 * readers fetch the raw string through the AttributeValue extensions of XElementExtensions and
 * then hand it to WorkerDecryptString. Text produced by WorkerEncryptString can therefore be
 * stored in an attribute and read back by these readers. Both directions must use the same Key, IV
 * and UTF-8 encoding for a round trip to succeed. A CryptographicException is rethrown as an
 * ArgumentException that carries the input text and keeps the original as inner exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace ZenmeDor
{
	/// <summary>A static class containing extension methods for dealing with secure string management.</summary>
	public static class SecureStringExtensions
	{
		/// <summary>Gets a secure string value from an attribute.</summary>
		/// <param name="workerInformation">The worker information object being inspected.</param>
		/// <param name="attributeName">The target attribute name.</param>
		/// <returns>The decrypted value of the target attribute.</returns>
		public static string GetAttributeSecureString(this XElement workerInformation, XName attributeName)
		{
			// Throws ArgumentException when the attribute is absent, so this overload requires the
			// attribute to be present.
			var attributeValue = workerInformation.AttributeValue(attributeName);

			// A present but empty attribute decodes to zero bytes and is not given a default.
			return SecureStringExtensions.WorkerDecryptString(attributeValue);
		}

		/// <summary>
		/// Used by both the encryptor and the decryptor; changing it makes every previously stored
		/// ciphertext unreadable.
		/// </summary>
		private static readonly byte[] IV = HexEncodingExtensions.GetHexBytes("00000000000000000000000000000000");

		/// <summary>
		/// Used together with IV in both directions, so the same rule applies: a change invalidates
		/// all stored ciphertext.
		/// </summary>
		private static readonly byte[] Key = HexEncodingExtensions.GetHexBytes("0000000000000000000000000000000000000000000000000000000000000000");

		private static string WorkerDecryptString(string encryptedString)
		{
			try
			{
				// Text that is not valid Base64 fails here in Convert.FromBase64String, before any
				// decryption, and only CryptographicException is rethrown below.
				using (var ms = new MemoryStream(Convert.FromBase64String(encryptedString)))
				{
					var rijalg1 = Rijndael.Create();
					// Decryption happens lazily as the reader pulls bytes through the
					// CryptoStream, so padding or block errors show up during ReadToEnd rather
					// than at construction.
					using (var cs = new CryptoStream(ms, rijalg1.CreateDecryptor(SecureStringExtensions.Key, SecureStringExtensions.IV), CryptoStreamMode.Read))
					{
						using (var sr = new StreamReader(cs, Encoding.UTF8))
						{
							// UTF-8 must match the encoding used by WorkerEncryptString, or
							// multi-byte characters would come back altered.
							var decryptedString = sr.ReadToEnd();

							return decryptedString;
						}
					}
				}
			}
			catch (CryptographicException ex)
			{
				// The message embeds the ciphertext as given, and the parameter name refers to
				// this method's argument.
				throw new ArgumentException(string.Format("A Cryptographic error occurred when parsing {0}", encryptedString), "encryptedString", ex);
			}
		}

		/// <summary>Encrypts the specified string.</summary>
		/// <param name="plainTextString">The plain text string.</param>
		/// <returns>The encrypted string.</returns>
		/// <exception cref="System.ArgumentException">Thrown when there is a cryptographic issue.</exception>
		public static string WorkerEncryptString(this string plainTextString)
		{
			try
			{
				using (var ms = new MemoryStream())
				{
					var rijalg = Rijndael.Create();
					using (var cs = new CryptoStream(ms, rijalg.CreateEncryptor(SecureStringExtensions.Key, SecureStringExtensions.IV), CryptoStreamMode.Write))
					{
						using (var sw = new StreamWriter(cs, Encoding.UTF8))
						{
							// The writer encodes the text as UTF-8 and pushes the bytes into the
							// encrypting CryptoStream.
							sw.Write(plainTextString);
							// The close order matters: closing the writer flushes its buffer into
							// the CryptoStream, and closing the CryptoStream writes the final
							// padded block into ms. Reading ms before these closes would lose the
							// tail of the ciphertext.
							sw.Close();
							cs.Close();
							ms.Close();

							// MemoryStream.ToArray still returns the buffered bytes after the
							// stream is closed, which is why it can be called after ms.Close.
							var encryptedBytes = ms.ToArray();
							// Base64 keeps the binary ciphertext safe to store as XML attribute
							// text, and it is what WorkerDecryptString expects.
							var encryptedString = Convert.ToBase64String(encryptedBytes);

							return encryptedString;
						}
					}
				}
			}
			catch (CryptographicException ex)
			{
				// The message embeds the plain text that was being encrypted.
				throw new ArgumentException(string.Format("A Cryptographic error occurred when parsing {0}", plainTextString), "plainTextString", ex);
			}
		}

		/// <summary>Gets a secure string value from an attribute.</summary>
		/// <param name="workerInformation">The worker information object being inspected.</param>
		/// <param name="attributeName">The target attribute name.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>The decrypted value of the target attribute.</returns>
		public static string GetAttributeSecureString(this XElement workerInformation, XName attributeName, string defaultValue)
		{
			// The default is returned as given and is never passed through decryption.
			var attributeValue = defaultValue;

			// The presence check means the default handed to AttributeValue below is never used,
			// because the attribute is known to exist.
			if (workerInformation.Attribute(attributeName) != null)
			{
				var attributeValueEncrypted = workerInformation.AttributeValue(attributeName, defaultValue);
				// A present attribute always goes through decryption, so an attribute that is
				// present but not valid ciphertext throws instead of falling back to the default.
				attributeValue = SecureStringExtensions.WorkerDecryptString(attributeValueEncrypted);
			}

			return attributeValue;
		}
	}
}
