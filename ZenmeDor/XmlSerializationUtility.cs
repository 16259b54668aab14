/*
 * Stores one value inside a named element, with a type attribute holding the runtime type's full
 * name and assembly name. Reading resolves that type and runs XmlSerializer on the element's
 * content. A null value is written as an empty element with no attribute, and reading an empty
 * element yields default(T). Writer and reader must use the same element name, and the reader must
 * be positioned on that element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ZenmeDor
{
  public static class XmlSerializationUtility
  {
    #region Reader methods

    public static T ReadValue<T>(XmlReader reader, String elementName)
    {
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }

      if (elementName == null)
      {
        throw new ArgumentNullException("elementName");
      }

      T value = default(T);
      // Read before ReadStartElement, because the attribute belongs to the element node the reader
      // is on now.
      String typeName = reader[TypeAttribute];

      if (!reader.IsEmptyElement)
      {
        reader.ReadStartElement(elementName);

        // Type.GetType returns null when the named type cannot be found. In that case the
        // assignability check is skipped and the XmlSerializer constructor rejects the null type.
        Type type = Type.GetType(typeName);

        // The check runs before deserializing, so a stored type unrelated to T fails with both
        // full type names instead of a bare cast error.
        if (type != null && !typeof(T).IsAssignableFrom(type))
        {
          throw new InvalidCastException(String.Format(
            TypeMismatchTemplate, type.FullName, typeof(T).FullName));
        }

        XmlSerializer serializer = new XmlSerializer(type);

        value = (T)serializer.Deserialize(reader);

        reader.ReadEndElement();
      }
      else
      {
        // An empty element has no end tag, so a single Read moves past it.
        reader.Read();
      }

      return (value);
    }

    #endregion

    #region Writer methods
    public static void WriteValue(XmlWriter writer, String elementName,
      Object value)
    {
      if (writer == null)
      {
        throw new ArgumentNullException("writer");
      }

      if (elementName == null)
      {
        throw new ArgumentNullException("elementName");
      }

      writer.WriteStartElement(elementName);

      if (value != null)
      {
        Type objectType = value.GetType();

        // FullName and Assembly.FullName joined by a comma form the assembly-qualified name that
        // Type.GetType resolves in ReadValue.
        writer.WriteAttributeString(TypeAttribute,
          String.Format(TypeTemplate, objectType.FullName,
          objectType.Assembly.FullName));

        XmlSerializer serializer = new XmlSerializer(objectType);
        // The serializer writes its own root element for the value inside elementName, and
        // ReadValue hands that inner element to XmlSerializer.Deserialize.
        serializer.Serialize(writer, value);
      }
      writer.WriteEndElement();
    }
    #endregion

    #region Constants
    private const String TypeAttribute = "type";
    private const String TypeTemplate = "{0},{1}";
    private const String TypeMismatchTemplate =
      "The stored type {0} is not assignable to the expected type {1}.";
    #endregion
  }
}
