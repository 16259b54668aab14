/*
 * Writes any ICollection as one named wrapper element holding one child per item, and reads such
 * an element back by adding items to a collection the caller supplies. The four-argument overloads
 * do all the checks and the work. The shorter ones default the element name to "collection" and
 * the per-item format to CollectionElementSerializer. Reading needs a reader positioned on the
 * wrapper element, and each item serializer must leave the reader just past its own element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZenmeDor
{
  public static class CollectionXmlSerializer
  {
    #region Public members

    public const String CollectionElement = "collection";

    public static void Serialize<T>(
      ICollection<T> collection, XmlWriter writer,
      String collectionElementName,
      ICollectionElementSerializer<T> elementSerializer)
    {
      if (collection == null)
      {
        throw new ArgumentNullException(CollectionElement);
      }

      if (writer == null)
      {
        throw new ArgumentNullException("writer");
      }

      if (collectionElementName == null)
      {
        throw new ArgumentNullException("collectionElementName");
      }

      // An empty name cannot form an element, so it is reported as out of range rather than as
      // null.
      if (collectionElementName == String.Empty)
      {
        throw new ArgumentOutOfRangeException("collectionElementName");
      }

      if (elementSerializer == null)
      {
        throw new ArgumentNullException("elementSerializer");
      }

      writer.WriteStartElement(collectionElementName);
      // Items are written in the collection's enumeration order. An empty collection gives an
      // empty wrapper element, which Deserialize detects through IsEmptyElement.
      foreach (T value in collection)
      {
        elementSerializer.Serialize(value, writer);
      }

      writer.WriteEndElement();
    }

    public static void Serialize<T>(
      ICollection<T> collection, XmlWriter writer)
    {
      Serialize(collection, writer, CollectionElement);
    }

    public static void Serialize<T>(
      ICollection<T> collection, XmlWriter writer,
      String collectionElementName)
    {
      Serialize(collection, writer, collectionElementName,
        new CollectionElementSerializer<T>());
    }

    public static void Deserialize<T>(
      ICollection<T> collection, XmlReader reader,
      String collectionElementName,
      ICollectionElementSerializer<T> elementSerializer)
    {
      if (collection == null)
      {
        throw new ArgumentNullException(CollectionElement);
      }

      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }

      if (collectionElementName == null)
      {
        throw new ArgumentNullException("collectionElementName");
      }

      if (collectionElementName == String.Empty)
      {
        throw new ArgumentOutOfRangeException("collectionElementName");
      }

      if (elementSerializer == null)
      {
        throw new ArgumentNullException("elementSerializer");
      }
                 
      // IsEmptyElement must be captured before ReadStartElement moves off the node. A self-closing
      // wrapper has no end tag, so looping or calling ReadEndElement on it would consume whatever
      // follows.
      Boolean isEmptyCollection = reader.IsEmptyElement;
      reader.ReadStartElement(collectionElementName);

      if (!isEmptyCollection)
      {
        while (reader.NodeType != XmlNodeType.EndElement)
        {
          // Items are added, never replaced, so anything already in the collection stays and the
          // read items follow it.
          collection.Add(elementSerializer.Deserialize(reader));

          // MoveToContent skips whitespace and comments between items, so the loop test sees
          // either the next item or the wrapper's end tag.
          reader.MoveToContent();
        }

        // Consumes the wrapper's end tag, leaving the reader on the node after the collection.
        reader.ReadEndElement();
      }
    }

    public static void Deserialize<T>(
      ICollection<T> collection, XmlReader reader)
    {
      Deserialize(collection, reader, CollectionElement);
    }

    public static void Deserialize<T>(
      ICollection<T> collection, XmlReader reader,
      String collectionElementName)
    {
      Deserialize(collection, reader, collectionElementName,
        new CollectionElementSerializer<T>());
    }
    #endregion
  }
}
