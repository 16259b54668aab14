/*
 * Serializes a sequence of items into an XML stream and reads such a stream back. The stream has
 * one root "list" element that holds one data-contract element per item. Writing runs through the
 * base LazyEvaluationStream, which calls OnWriteBodyContents on its own thread while the consumer
 * reads. ReadMessage reads the same layout back and yields items one at a time.
 */
namespace ZenmeDor
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;

    #endregion

    public class EnumerableStreamWriter<TInterface, TContract> : LazyEvaluationStream
        where TContract : TInterface
    {
        public EnumerableStreamWriter(IEnumerable<TInterface> enumerable)
            : base(stream => OnWriteBodyContents(stream, enumerable))
        {
        }

        private static void OnWriteBodyContents(Stream stream, IEnumerable<TInterface> enumerable)
        {
            // Every item is written with the contract type TContract, so ReadMessage must be
            // called with the same TContract to read the items back.
            var serializer = new DataContractSerializer(typeof(TContract));

            using (var writer = XmlWriter.Create(stream))
            {
                if (writer == null)
                {
                    throw new InvalidOperationException();
                }

                // ReadMessage expects this exact element name, with no namespace, at both the
                // start and the end.
                writer.WriteStartElement("list");

                foreach (var contract in enumerable)
                {
                    serializer.WriteObject(writer, contract);
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Because this is an iterator, nothing is read until enumeration starts, and the reader is
        /// disposed when enumeration finishes or is abandoned.
        /// </summary>
        public static IEnumerable<TInterface> ReadMessage(Stream message)
        {
            using (var reader = XmlReader.Create(message))
            {
                var serializer = new DataContractSerializer(typeof(TContract));

                reader.ReadStartElement("list");

                // Each ReadObject call moves past one item, so the loop stops at end of input or
                // when the reader reaches the closing "list" tag.
                while (!reader.EOF && reader.LocalName != "list")
                {
                    var customer = (TInterface)serializer.ReadObject(reader);
                    yield return customer;
                }

                if (!reader.EOF)
                {
                    reader.ReadEndElement();
                }
            }
        }
    }
}
