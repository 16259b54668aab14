/*
 * Reads and writes the length octets of a BER element in definite form. The stream constructor
 * reads one octet and, for the long form, the count of further big-endian octets it announces. It
 * also records how many octets it consumed. The static Encode writes the same layout, choosing the
 * short form below 128.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The length octets of a BER element (definite form).
    /// </summary>
    public class Asn1Length
    {
        /// <summary>
        /// Reads a length from the stream.
        /// </summary>
        public Asn1Length(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            var first = stream.ReadByte();
            if (first < 0) throw new EndOfStreamException();
            EncodedLength = 1;
            // Short form: the octet is the length itself, so 0x05 means five content octets.
            if (first < 0x80)
            {
                Length = first;
                return;
            }
            var count = first & 0x7F;
            // A count of zero marks the indefinite form, which is not read; more than four octets
            // cannot fit an int.
            if (count == 0 || count > 4) throw new InvalidDataException("Unsupported BER length form.");
            var length = 0;
            for (var i = 0; i < count; i++)
            {
                var next = stream.ReadByte();
                if (next < 0) throw new EndOfStreamException();
                // Octets accumulate most significant first: 0x82 0x01 0x2C gives 300, with
                // EncodedLength 3.
                length = (length << 8) | next;
            }
            EncodedLength += count;
            Length = length;
        }

        /// <summary>The content length.</summary>
        public int Length { get; private set; }

        /// <summary>The number of octets read for this length.</summary>
        public int EncodedLength { get; private set; }

        /// <summary>
        /// Writes a definite length.
        /// </summary>
        public static void Encode(Stream stream, int length)
        {
            if (length < 0x80)
            {
                stream.WriteByte((byte)length);
                return;
            }
            var bytes = new List<byte>();
            var value = length;
            while (value > 0)
            {
                // Inserting at the front keeps the most significant octet first, so 300 writes
                // 0x82 0x01 0x2C.
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            stream.WriteByte((byte)(0x80 | bytes.Count));
            foreach (var b in bytes) stream.WriteByte(b);
        }
    }
}
