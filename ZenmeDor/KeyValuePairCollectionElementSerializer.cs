/*
 * Writes each dictionary entry as a keyValuePair element with a key child and a value child, each
 * stored with its runtime type by XmlSerializationUtility, and reads the same shape back.
 * Deserialize must read the key before the value, matching the order Serialize writes them,
 * because the reader only moves forward.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ZenmeDor
{
  public class KeyValuePairCollectionElementSerializer<TKey, TValue>
    : ICollectionElementSerializer<KeyValuePair<TKey, TValue>>
  {
    #region Public members

    public void Serialize(KeyValuePair<TKey, TValue> objectToSerialize,
      XmlWriter writer)
    {
      writer.WriteStartElement(_KeyValuePairElement);

      XmlSerializationUtility.WriteValue(writer, _KeyElement,
        objectToSerialize.Key);
      XmlSerializationUtility.WriteValue(writer, _ValueElement,
        objectToSerialize.Value);
      
      writer.WriteEndElement();
    }

    public KeyValuePair<TKey, TValue> Deserialize(XmlReader reader)
    {
      reader.ReadStartElement(_KeyValuePairElement);

      TKey key = XmlSerializationUtility.ReadValue<TKey>(reader, _KeyElement);
      TValue value = XmlSerializationUtility.ReadValue<TValue>(
        reader, _ValueElement);

      // Consumes the keyValuePair end tag, leaving the reader on the next entry or on the
      // collection's end tag.
      reader.ReadEndElement();

      return (new KeyValuePair<TKey, TValue>(key, value));
    }

    #endregion

    #region Constants

    private const String _KeyElement = "key";
    private const String _KeyValuePairElement = "keyValuePair";
    private const String _ValueElement = "value";
    #endregion
  }
}
