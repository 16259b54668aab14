using System.Collections.Generic;
using System.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Basic Encoding Rules decoder.
    /// </summary>
    public class LBERDecoder
    {
        /// <summary>Reads one element from the stream.</summary>
        public Asn1Element Decode(Stream stream)
        {
            var identifier = new Asn1Identifier(stream);
            var length = new Asn1Length(stream);
            return new Asn1Element(identifier, ReadContent(stream, length.Length));
        }

        /// <summary>The largest element the decoder reads (16 MiB); a longer one is refused before it is read.</summary>
        public const int MaxContentLength = 16 * 1024 * 1024;

        /// <summary>Reads the content octets of an element whose identifier and length are already read.</summary>
        public byte[] ReadContent(Stream stream, int length)
        {
            if (length > MaxContentLength) throw new InvalidDataException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "BER element of {0} octets exceeds {1}.", length, MaxContentLength));
            var content = new byte[length];
            var read = 0;
            while (read < length)
            {
                var count = stream.Read(content, read, length - read);
                if (count <= 0) throw new EndOfStreamException();
                read += count;
            }
            return content;
        }

        /// <summary>Reads every element of the given content.</summary>
        public IList<Asn1Element> DecodeAll(byte[] content)
        {
            return new Asn1Element(new Asn1Identifier(Asn1Identifier.Universal, true, Asn1Sequence.TAG), content).Children;
        }
    }
}
