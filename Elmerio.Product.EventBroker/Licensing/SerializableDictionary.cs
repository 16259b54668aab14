using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A dictionary that writes itself inside the caller's element as item elements, each holding a key and a value
    /// element written by an <see cref="XmlSerializer"/>, and reads that form back.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// The element of one entry.
        /// </summary>
        private const string ItemElementName = "item";

        /// <summary>
        /// The element of an entry's key.
        /// </summary>
        private const string KeyElementName = "key";

        /// <summary>
        /// The element of an entry's value.
        /// </summary>
        private const string ValueElementName = "value";

        /// <summary>
        /// Returns no schema.
        /// </summary>
        /// <returns><see langword="null"/>.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the entries from the element the reader is on, and moves past its end.
        /// </summary>
        /// <param name="reader">The reader, on the dictionary's element.</param>
        public void ReadXml(XmlReader reader)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
            {
                return;
            }

            reader.MoveToContent();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement(ItemElementName);

                reader.ReadStartElement(KeyElementName);
                var key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement(ValueElementName);
                var value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadEndElement();
                Add(key, value);
                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes the entries inside the element the writer is in.
        /// </summary>
        /// <param name="writer">The writer, inside the dictionary's element.</param>
        public void WriteXml(XmlWriter writer)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (var entry in this)
            {
                writer.WriteStartElement(ItemElementName);

                writer.WriteStartElement(KeyElementName);
                keySerializer.Serialize(writer, entry.Key);
                writer.WriteEndElement();

                writer.WriteStartElement(ValueElementName);
                valueSerializer.Serialize(writer, entry.Value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}
