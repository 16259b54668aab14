/*
 * Writes one collection item as an "item" element through XmlSerializationUtility, which records
 * the runtime type, and reads it back from the same element name, so Serialize and Deserialize
 * must stay paired.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ZenmeDor
{
  /// <summary>
  /// ElementSerializer for serializing types which inherit from 
  /// <see cref="Object"/>.
  /// </summary>
  public class CollectionElementSerializer<T>
    : ICollectionElementSerializer<T>
  {
    #region Public members

    public void Serialize(T objectToSerialize, XmlWriter writer)
    {
      XmlSerializationUtility.WriteValue(writer, ItemElement,
        objectToSerialize);
    }

    public T Deserialize(XmlReader reader)
    {
      return (XmlSerializationUtility.ReadValue<T>(reader, ItemElement));
    }

    #endregion

    #region Constants
    private const String ItemElement = "item";
    #endregion
  }
}
