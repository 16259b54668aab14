namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// Base of every BER element: a tag, the content octets and their encoding as tag, length and content.
	/// </summary>
	public abstract class Asn1Object : IAsn1Object
	{
		private Asn1Tag _Tag;

		/// <summary>
		/// Constructs an element with a tag.
		/// </summary>
		/// <param name="tag">The tag of the element.</param>
		protected Asn1Object(Asn1Tag tag)
		{
			this.Tag = tag;
		}

		/// <summary>
		/// Gets or sets the tag.
		/// </summary>
		public Asn1Tag Tag
		{
			get { return this._Tag; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(nameof(value));
				}

				this._Tag = value;
			}
		}

		/// <summary>
		/// Gets the BER encoding: identifier octet, length octets and content.
		/// </summary>
		public byte[] EncodedBytes
		{
			get
			{
				var content = this.ContentBytes;

				using (var stream = new MemoryStream(content.Length + 6))
				{
					stream.WriteByte(this.Tag.GetIdentifier(this.IsConstructed));
					WriteLength(stream, content.Length);
					stream.Write(content, 0, content.Length);

					return stream.ToArray();
				}
			}
		}

		/// <summary>
		/// Gets the content octets, without tag and length.
		/// </summary>
		public abstract byte[] ContentBytes { get; }

		/// <summary>
		/// Gets the name of the ASN.1 type, for trace messages.
		/// </summary>
		public abstract string ObjectTypeName { get; }

		/// <summary>
		/// Whether the encoding is constructed whatever the tag says (sequences, sets and explicit tags are).
		/// </summary>
		protected virtual bool IsConstructed => false;

		/// <summary>
		/// The value as shown by <see cref="ToString"/>.
		/// </summary>
		protected virtual string ValueText => BitConverter.ToString(this.ContentBytes);

		public override string ToString()
		{
			return string.Format(LdapResources.Asn1TagTypeNameAndValueTemplate, this.ObjectTypeName, this.Tag, this.ValueText);
		}

		/// <summary>
		/// Describes a missing element of a decoded sequence.
		/// </summary>
		/// <param name="field">The field that was read.</param>
		/// <param name="type">The type that holds the field.</param>
		/// <param name="index">The position of the field in the sequence.</param>
		/// <param name="exception">The exception of the read.</param>
		/// <returns>The exception to throw.</returns>
		protected static Exception HandleOutOfRangeException(string field, string type, int index, ArgumentOutOfRangeException exception)
		{
			var name = string.Format(LdapResources.Asn1TagAndTypeNameTemplate, field, type, index);

			return new ArgumentOutOfRangeException(string.Format(LdapResources.ArgOutOfRangeExceptionMessageTemplate, name), exception);
		}

		/// <summary>
		/// Writes a definite length in short or long form.
		/// </summary>
		private static void WriteLength(Stream stream, int length)
		{
			if (length < 0x80)
			{
				stream.WriteByte((byte)length);

				return;
			}

			var octets = BitConverter.GetBytes(length).Reverse().SkipWhile(b => b == 0).ToArray();

			stream.WriteByte((byte)(0x80 | octets.Length));
			stream.Write(octets, 0, octets.Length);
		}
	}
}
