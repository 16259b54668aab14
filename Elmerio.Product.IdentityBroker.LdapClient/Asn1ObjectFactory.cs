using System;
using System.Collections.Generic;
using System.IO;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Factory for parsing Asn1 objects from primitive contents.
	/// </summary>
	/// <remarks>
	/// Asn1 object types are determined based on their tag type.
	/// If the tag type is unknown, an octet string in the primitive state is assumed.
	/// </remarks>
	public class Asn1ObjectFactory
	{
		/// <summary>
		/// A dictionary mapping primitive Ber tag types to Asn1 object instantiation.
		/// </summary>
		private static readonly Dictionary<Asn1Tag, Func<byte[], Asn1Tag, IAsn1Object>> Asn1Types =
			new Dictionary<Asn1Tag, Func<byte[], Asn1Tag, IAsn1Object>>
			{
				// Built-in types must be mapped to their appropriate parsing types.
				{ Asn1Boolean.DefinedTag, (contents, tag) => new Asn1Boolean(tag, contents) },
				{ Asn1Integer.DefinedTag, (contents, tag) => new Asn1Integer(tag, contents) },
				{ Asn1OctetString.DefinedTag, (contents, tag) => new Asn1OctetString(tag, contents) },
				{ Asn1Null.DefinedTag, (contents, tag) => new Asn1Null(tag, contents) },
				{ Asn1Enumerated.DefinedTag, (contents, tag) => new Asn1Enumerated(tag, contents) },

				// Base types will act as a placeholder (generic type).
				{ Asn1Sequence.DefinedTag, (contents, tag) => new Asn1Sequence(tag, contents) },
				{ Asn1Set.DefinedTag, (contents, tag) => new Asn1Set(tag, contents) },

				// Known LDAP types must be mapped to their appropriate parsing types.
				{ BindRequest.DefinedTag, (contents, tag) => new BindRequest(contents) { Tag = tag } },
				{ BindResponse.DefinedTag, (contents, tag) => new BindResponse(contents) { Tag = tag } },
				{ UnbindRequest.DefinedTag, (contents, tag) => new UnbindRequest(contents) { Tag = tag } },
				{ SearchRequest.DefinedTag, (contents, tag) => new SearchRequest(contents) { Tag = tag } },
				{ SearchResultEntry.DefinedTag, (contents, tag) => new SearchResultEntry(contents) { Tag = tag } },
				{ SearchResultDone.DefinedTag, (contents, tag) => new SearchResultDone(contents) { Tag = tag } },
				{ ModifyRequest.DefinedTag, (contents, tag) => new ModifyRequest(contents) { Tag = tag } },
				{ ModifyResponse.DefinedTag, (contents, tag) => new ModifyResponse(contents) { Tag = tag } },
				{ AddRequest.DefinedTag, (contents, tag) => new AddRequest(contents) { Tag = tag } },
				{ AddResponse.DefinedTag, (contents, tag) => new AddResponse(contents) { Tag = tag } },
				{ DeleteRequest.DefinedTag, (contents, tag) => new DeleteRequest(contents) { Tag = tag } },
				{ DeleteResponse.DefinedTag, (contents, tag) => new DeleteResponse(contents) { Tag = tag } },
				{ ModifyDNRequest.DefinedTag, (contents, tag) => new ModifyDNRequest(contents) { Tag = tag } },
				{ ModifyDNResponse.DefinedTag, (contents, tag) => new ModifyDNResponse(contents) { Tag = tag } },
				{ CompareRequest.DefinedTag, (contents, tag) => new CompareRequest(contents) { Tag = tag } },
				{ CompareResponse.DefinedTag, (contents, tag) => new CompareResponse(contents) { Tag = tag } },
				{ AbandonRequest.DefinedTag, (contents, tag) => new AbandonRequest(contents) { Tag = tag } },
				{ ExtendedRequest.DefinedTag, (contents, tag) => new ExtendedRequest(contents) { Tag = tag } },
				{ ExtendedResponse.DefinedTag, (contents, tag) => new ExtendedResponse(contents) { Tag = tag } },
			};

		/// <summary>
		/// Reads an Asn1 object from a buffer.
		/// </summary>
		/// <param name="stream">The stream representing the buffer to read from.</param>
		/// <returns>An Asn1 object representing the contents of the buffer.</returns>
		public IAsn1Object CreateComponent(Stream stream)
		{
			// A null return means the stream held no complete component, either because it ended
			// or because the header or length could not be read. Callers must check for null
			// before using the result.
			Asn1Tag tag;

			var contents = GetContents(stream, out tag);

			// If the stream has no data to read, then we failed to read a tag.
			if (contents == null)
			{
				return null;
			}

			Func<byte[], Asn1Tag, IAsn1Object> creator;

			// If we don't recognize the tag, the type is treated as an octet string.
			if (!Asn1Types.TryGetValue(tag, out creator))
			{
				// An unknown tag keeps its original tag but exposes its raw bytes as an octet
				// string, so messages with unrecognised types still parse.
				return new Asn1OctetString(tag, contents);
			}

			return creator(contents, tag);
		}

		/// <summary>
		/// Reads an Asn1 object from a buffer.
		/// </summary>
		/// <param name="contents">The buffer to read from.</param>
		/// <returns>An Asn1 object representing the contents of the buffer.</returns>
		public IAsn1Object CreateComponent(byte[] contents)
		{
			using (var stream = new MemoryStream(contents))
			{
				return CreateComponent(stream);
			}
		}

		/// <summary>
		/// Reads the tag and contents of a component from a byte stream.
		/// </summary>
		/// <param name="stream">The stream to read from.</param>
		/// <param name="tag">Outputs the tag of the component.</param>
		/// <returns>The contents of the component.</returns>
		private static byte[] GetContents(Stream stream, out Asn1Tag tag)
		{
			// If the operation fails, null represents the invalid state.
			try
			{
				// ReadByte returns -1 at end of stream. ReadLength then fails on the next byte, so
				// an empty stream ends up in the catch block and returns null.
				tag = new Asn1Tag(stream.ReadByte());

				var length = ReadLength(stream);

				// A length beyond what a seekable stream still holds can never be satisfied.
				if (stream.CanSeek && length > stream.Length - stream.Position)
				{
					throw new EndOfStreamException();
				}

				// Grow the buffer only as data actually arrives, rather than trusting the declared length up front.
				using (var buffer = new MemoryStream())
				{
					// The chunk is capped at 4096 bytes, so a forged large length cannot force a
					// large allocation before any data has arrived.
					var chunk = new byte[Math.Min(length, 4096)];

					while (buffer.Length != length)
					{
						// Each read asks for no more than the bytes still owed, so the loop never
						// reads into the next component. Example: length 5000 means one read of
						// 4096 and then one of 904.
						var read = stream.Read(chunk, 0, (int)Math.Min(chunk.Length, length - buffer.Length));
						if (read == 0)
						{
							throw new EndOfStreamException();
						}

						buffer.Write(chunk, 0, read);
					}

					// Any failure, including overflow or a truncated body, is turned into a null
					// return by the catch below, so callers see one failure signal.
					return buffer.ToArray();
				}
			} catch (Exception)
			{
				tag = null;
				return null;
			}
		}

		/// <summary>
		/// Reads the length property of a Ber stream component from the byte stream.
		/// </summary>
		/// <param name="stream">The byte stream to read from.</param>
		/// <returns>The Ber component length.</returns>
		private static int ReadLength(Stream stream)
		{
			// Short form uses a single byte below 0x80 to hold the length itself. Example: 0x05
			// means five content bytes.
			var length = stream.ReadByte();

			// If the stream was empty, fail.
			if (length == -1)
			{
				throw new Exception();
			}

			// If the initial component length is less than 0x80, no extra processing is required.
			if (length < 0x80)
			{
				return length;
			}

			// The remaining bits give the number of length bytes that follow.
			var dataBytes = length - 0x80;

			// A length that needs more bytes than an int holds cannot be represented.
			if (dataBytes > sizeof(int))
			{
				// In long form, 0x82 0x01 0x00 means two length bytes that give 256. More than
				// four length bytes cannot fit in an int.
				throw new OverflowException();
			}

			// Accumulation operation.
			length = 0x00;
			for (var i = 0; i < dataBytes; i++)
			{
				var next = stream.ReadByte();
				if (next == -1)
				{
					throw new EndOfStreamException();
				}

				// This check rejects any value that would pass int.MaxValue before the multiply
				// happens, so length never wraps to a negative number.
				if (length > (int.MaxValue - next) / 0x100)
				{
					throw new OverflowException();
				}

				length = (length * 0x100) + next;
			}

			return length;
		}
	}
}
