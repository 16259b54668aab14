/*
 * Serializes dictionaries as collections of key/value pairs by delegating to
 * CollectionXmlSerializer under a "dictionary" wrapper element. Without an explicit pair
 * serializer, each entry becomes a keyValuePair element with typed key and value children. Reading
 * either fills a dictionary the caller passes in or builds a new one and returns it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZenmeDor
{
  public static class DictionaryXmlSerializer
  {
    #region Public members

    public const String DictionaryElement = "dictionary";

    public static void Serialize<TKey, TValue>(
      IDictionary<TKey, TValue> dictionary, XmlWriter writer,
      ICollectionElementSerializer<KeyValuePair<TKey, TValue>>
      keyPairElementSerializer)
    {
      CollectionXmlSerializer.Serialize(dictionary, writer,
        DictionaryElement, keyPairElementSerializer);
    }

    public static void Serialize<TKey, TValue>(
      IDictionary<TKey, TValue> dictionary, XmlWriter writer)
    {
      Serialize(dictionary, writer,
        new KeyValuePairCollectionElementSerializer<TKey, TValue>());
    }


    public static void Deserialize<TKey, TValue>(
      IDictionary<TKey, TValue> dictionary, XmlReader reader,
      ICollectionElementSerializer<KeyValuePair<TKey, TValue>>
      keyPairElementSerializer)
    {
      // Entries are added through ICollection.Add. With a Dictionary, a key that is already
      // present, or that is repeated in the XML, throws ArgumentException instead of overwriting.
      CollectionXmlSerializer.Deserialize(dictionary, reader,
        DictionaryElement, keyPairElementSerializer);
    }


    public static void Deserialize<TKey, TValue>(
      IDictionary<TKey, TValue> dictionary, XmlReader reader)
    {
      CollectionXmlSerializer.Deserialize(dictionary, reader,
        DictionaryElement,
        new KeyValuePairCollectionElementSerializer<TKey, TValue>());
    }

    public static IDictionary<TKey, TValue> Deserialize<TKey, TValue>(
      XmlReader reader,
      ICollectionElementSerializer<KeyValuePair<TKey, TValue>>
      keyPairElementSerializer)
    {
      // The returned instance is always a plain Dictionary that uses the default equality comparer
      // for TKey.
      IDictionary<TKey, TValue> dictionary =
        new Dictionary<TKey, TValue>();

      Deserialize(dictionary, reader, keyPairElementSerializer);
      return (dictionary);
    }

    public static IDictionary<TKey, TValue> Deserialize<TKey, TValue>(
      XmlReader reader)
    {
      return (Deserialize<TKey, TValue>(reader,
        new KeyValuePairCollectionElementSerializer<TKey, TValue>()));
    }
    #endregion
  }
}
