/*
 * Carries one adapter's id, name, schema list, image and object classes between processes. It
 * checks them when built directly and converts them to and from a SerializationInfo through the
 * ISerializable pattern. GetObjectData flattens each field into a named entry: the id and name as
 * they are, the object classes as a string array, the image as Base64 of its bytes in its own raw
 * format, and the schema list as Base64 of a BinaryFormatter payload. The protected constructor
 * reads those same names back in the same shapes, so the name constants, the stored types and the
 * casts on both sides must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Elmerio.Product.IdentityBroker;

namespace ZenmeDor
{
    /// <summary>
    /// Structure for serializing and deserializing adapter configuration using remoting.
    /// </summary>
    [Serializable]
    public partial class AdapterRemotingConfiguration : IAdapterRemotingConfiguration, ISerializable
    {
        /// <summary>
        /// The adapter id name serialization name.
        /// </summary>
        private const string AdapterIdSerializationName = "_AdapterId";

        /// <summary>
        /// The adapter image serialization name.
        /// </summary>
        private const string AdapterImageSerializationName = "_AdapterImage";

        /// <summary>
        /// The adapter name serialization name.
        /// </summary>
        private const string AdapterNameSerializationName = "_AdapterName";

        /// <summary>
        /// The schema serialization name.
        /// </summary>
        private const string AdapterSchemaSerializationName = "_AdapterSchema";

        /// <summary>
        /// The object class serialization name.
        /// </summary>
        private const string ObjectClassSerializationName = "_ObjectClass";

        private readonly Guid _AdapterId;

        /// <summary>
        /// When the object is built by the deserializing constructor, this image stays tied to the
        /// memory stream it was loaded from; GetObjectData saves it again using its own RawFormat.
        /// </summary>
        private readonly Image _AdapterImage;

        private readonly string _AdapterName;

        /// <summary>
        /// Holds whatever enumerable the caller passed in; the value is only a concrete
        /// IEntitySchema array after a round trip through serialization.
        /// </summary>
        private readonly IEnumerable<IEntitySchema> _AdapterSchema;

        /// <summary>
        /// Like the schema field, this keeps the caller's enumerable as given and becomes a string
        /// array only after deserialization.
        /// </summary>
        private readonly IEnumerable<string> _ObjectClass;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterRemotingConfiguration"/> class.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="adapterName">Name of the adapter.</param>
        /// <param name="adapterSchema">The adapter schema.</param>
        /// <param name="adapterImage">The adapter image.</param>
        /// <param name="objectClass">The object class.</param>
        public AdapterRemotingConfiguration(Guid adapterId, string adapterName,
            IEnumerable<IEntitySchema> adapterSchema, Image adapterImage, IEnumerable<string> objectClass)
        {
            // Null checks come before the range checks, so a null name raises
            // ArgumentNullException while an empty name gets past this check and is rejected below
            // as out of range.
            if (adapterName == null)
            {
                throw new ArgumentNullException("adapterName");
            }

            if (adapterSchema == null)
            {
                throw new ArgumentNullException("adapterSchema");
            }

            if (adapterImage == null)
            {
                throw new ArgumentNullException("adapterImage");
            }

            // A Guid cannot be null, so Guid.Empty is the value rejected here, and it is reported
            // as out of range.
            if (adapterId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("adapterId");
            }

            if (adapterName == string.Empty)
            {
                throw new ArgumentOutOfRangeException("adapterName");
            }

            _AdapterId = adapterId;
            _ObjectClass = objectClass;
            _AdapterImage = adapterImage;
            _AdapterSchema = adapterSchema;
            _AdapterName = adapterName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterRemotingConfiguration"/> class
        /// using specified serialization values.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The serialization context.</param>
        protected AdapterRemotingConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // get the adapter id
            _AdapterId = (Guid) info.GetValue(AdapterIdSerializationName, typeof (Guid));
            // Each entry is fetched by the same name constant that GetObjectData used when writing
            // it; a renamed constant on one side makes the lookup fail.
            _AdapterName = info.GetString(AdapterNameSerializationName);
            // The cast holds because GetObjectData always stores ObjectClass.ToArray(), which is a
            // string array.
            _ObjectClass = (string[]) info.GetValue(ObjectClassSerializationName, typeof (string[]));
            // get the image
            string blob = info.GetString(AdapterImageSerializationName);
            // Decodes the Base64 text written by GetObjectData back into the encoded image bytes,
            // for example PNG bytes if the source image was a PNG.
            byte[] blobBits = Convert.FromBase64String(blob);
            // the stream must stay open for the lifetime of the image
            MemoryStream imageStream = new MemoryStream(blobBits);
            _AdapterImage = Image.FromStream(imageStream);

            // get the schema
            byte[] fsZippedState = Convert.FromBase64String(info.GetString(AdapterSchemaSerializationName));
            using (MemoryStream stream = new MemoryStream(fsZippedState))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The cast matches GetObjectData, which serializes AdapterSchema.ToArray(). Unlike
                // the image stream, this stream can be disposed, because the deserialized array no
                // longer reads from it.
                _AdapterSchema = (IEntitySchema[]) formatter.Deserialize(stream);
            }
        }

        #region IAdapterRemotingConfiguration Members

        public IEnumerable<IEntitySchema> AdapterSchema
        {
            get { return _AdapterSchema; }
        }

        public Image AdapterImage
        {
            get { return _AdapterImage; }
        }

        public IEnumerable<string> ObjectClass
        {
            get { return _ObjectClass; }
        }

        public Guid AdapterId
        {
            get { return _AdapterId; }
        }

        public string AdapterName
        {
            get { return _AdapterName; }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // store the adapter id, name and object class
            info.AddValue(AdapterIdSerializationName, _AdapterId);
            info.AddValue(AdapterNameSerializationName, _AdapterName);
            // ToArray materialises the enumerable, so the stored value is a string array that the
            // deserializing constructor can cast back.
            info.AddValue(ObjectClassSerializationName, ObjectClass.ToArray());
            // store the image as base64 encoded
            using (MemoryStream stream = new MemoryStream())
            {
                // Saving in RawFormat keeps the image's original encoding rather than converting
                // it, so the bytes read back decode to the same format.
                _AdapterImage.Save(stream, _AdapterImage.RawFormat);
                // MemoryStream.ToArray still returns the written bytes after Close, so closing
                // before reading loses nothing.
                stream.Close();
                string s = Convert.ToBase64String(stream.ToArray());
                info.AddValue(AdapterImageSerializationName, s);
            }

            // store the schema as Base64 encoded
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The schema is serialized as an array so that the constructor's cast to an
                // IEntitySchema array holds. Every schema object must itself be serializable by
                // BinaryFormatter, or this call throws.
                formatter.Serialize(stream, AdapterSchema.ToArray());
                stream.Close();
                string s = Convert.ToBase64String(stream.ToArray());
                info.AddValue(AdapterSchemaSerializationName, s);
            }
        }

        #endregion ISerializable Members
    }
}
