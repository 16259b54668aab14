namespace ZenmeDor
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Extension methods for <see cref="XmlReader"/>.
    /// </summary>
    public static class XmlReaderExtensions
    {
        const string IncorrectlyFormattedXStream = "Incorrectly formatted XML stream";
        const string UnexpectedElementName = "Expected {0} element, received {1}";

        /// <summary>
        /// Transforms the reader into an enumerable stream of <see cref="XElement"/> instances.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="elementName">An element name used to filter the streamed elements.</param>
        /// <returns>
        /// An enumerable stream of elements.
        /// </returns>
        public static IEnumerable<XElement> StreamElements(this XmlReader reader, XName elementName)
        {
            // Skips any declaration, comments and whitespace to reach the root. The Read below
            // steps inside the root, so the root itself is never yielded, even when its name
            // matches.
            reader.MoveToContent();

            var hasNode = reader.Read();
            while (hasNode)
            {
                // Matching uses the reader's local name and namespace URI, so the prefix used in
                // the stream does not affect matching.
                if (reader.NodeType != XmlNodeType.Element
                    || reader.LocalName != elementName.LocalName
                    || reader.NamespaceURI != elementName.NamespaceName)
                {
                    hasNode = reader.Read();
                    continue;
                }

                // Consumes the whole element subtree, so only the matching element is held in
                // memory at a time.
                var readElement = XNode.ReadFrom(reader) as XElement;
                if (readElement == null)
                {
                    throw new InvalidDataException(IncorrectlyFormattedXStream);
                }

                var readElementName = readElement.Name;
                if (readElementName != elementName)
                {
                    throw new InvalidDataException(
                        string.Format(CultureInfo.CurrentCulture, UnexpectedElementName, elementName, readElementName));
                }

                // Evaluation is lazy: the reader advances only as the caller enumerates, so it
                // must stay open until enumeration ends.
                yield return readElement;

                // ReadFrom already leaves the reader on the node after the element.
                hasNode = !reader.EOF;
            }
        }
    }
}
