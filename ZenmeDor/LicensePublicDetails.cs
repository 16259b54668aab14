/*
 * Holds two RSA parameter sets, one labelled for decryption and one for signing, and converts them
 * to and from XML. ReadXml and WriteXml nest each set inside a Decrypt or Sign element, using an
 * XmlSerializer for RSAParameters. WriteLicenseDetails and ReadLicenseDetails serialize the whole
 * object to or from a stream through an XmlSerializer for this class, which in turn calls ReadXml
 * and WriteXml. Whichever RSAParameters fields the caller has filled are written out.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace ZenmeDor
{
    /// <summary>
    ///   Encapsulation of the &quot;public&quot; or more accurately, generally available fields for performing tasks with the "licensing system".
    /// </summary>
    public class LicensePublicDetails : IXmlSerializable
    {

        private const string DecryptParametersSerializationName = "Decrypt";
        private const string SignParametersSerializationName = "Sign";
        private RSAParameters _RSADecryptionParameters;
        private RSAParameters _RSASigningParameters;

        /// <summary>
        /// The structs are stored as passed.
        /// </summary>
        public LicensePublicDetails(RSAParameters rsaDecryptionParameters, RSAParameters rsaSigningParameters)
        {
            _RSADecryptionParameters = rsaDecryptionParameters;
            _RSASigningParameters = rsaSigningParameters;
        }

        public RSAParameters RSADecryptionParameters
        {
            get { return _RSADecryptionParameters; }
        }

        public RSAParameters RSASigningParameters
        {
            get { return _RSASigningParameters; }
        }

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer rsaParametersSerializer = GetRSAParametersSerializer();
            // Consumes the wrapper element, which is the root element when the object is read
            // through ReadLicenseDetails.
            reader.ReadStartElement();
            // Decrypt must come before Sign, because WriteXml writes them in that order and the
            // reader only moves forward.
            reader.ReadStartElement(DecryptParametersSerializationName);
            // The serializer reads the RSAParameters element nested inside Decrypt, and the
            // following ReadEndElement closes Decrypt.
            _RSADecryptionParameters = (RSAParameters)rsaParametersSerializer.Deserialize(reader);
            reader.ReadEndElement();
            reader.ReadStartElement(SignParametersSerializationName);
            _RSASigningParameters = (RSAParameters)rsaParametersSerializer.Deserialize(reader);
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer rsaParametersSerializer = GetRSAParametersSerializer();
            writer.WriteStartElement(DecryptParametersSerializationName);
            rsaParametersSerializer.Serialize(writer, _RSADecryptionParameters);
            writer.WriteEndElement();
            writer.WriteStartElement(SignParametersSerializationName);
            rsaParametersSerializer.Serialize(writer, _RSASigningParameters);
            writer.WriteEndElement();
        }

        private static XmlSerializer GetRSAParametersSerializer()
        {
            return new XmlSerializer(typeof(RSAParameters));
        }

        #endregion

        /// <summary>
        ///   Write the public license details to the passed in <paramref name = "stream" />.
        ///   This method is intended to be used by tools to create license files.
        /// </summary>
        /// <param name = "stream"></param>
        public void WriteLicenseDetails(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            XmlSerializer detailsSerializer = GetDetailsSerializer();
            // The serializer writes the root element and then calls WriteXml for its content.
            detailsSerializer.Serialize(stream, this);
        }

        private static XmlSerializer GetDetailsSerializer()
        {
            return new XmlSerializer(typeof(LicensePublicDetails));
        }

        public static LicensePublicDetails ReadLicenseDetails(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            XmlSerializer detailsSerializer = GetDetailsSerializer();
            return (LicensePublicDetails)detailsSerializer.Deserialize(stream);
        }

        /// <summary>
        /// XmlSerializer needs this constructor to create the instance before it calls ReadXml.
        /// </summary>
        public LicensePublicDetails()
        {
        }
    }
}
