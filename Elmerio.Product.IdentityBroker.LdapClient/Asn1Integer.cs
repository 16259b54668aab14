namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Linq;

	/// <summary>
	/// An INTEGER, held as a <see cref="long"/>.
	/// </summary>
	public class Asn1Integer : Asn1Object
	{
		/// <summary>
		/// The universal INTEGER tag.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Universal(2, false);

		/// <summary>
		/// Decodes an integer from its two's complement content octets.
		/// </summary>
		public Asn1Integer(Asn1Tag tag, byte[] contents)
			: base(tag)
		{
			this.Value = DecodeValue(contents);
		}

		/// <summary>
		/// Decodes a universal integer from its two's complement content octets.
		/// </summary>
		public Asn1Integer(byte[] contents)
			: this(DefinedTag, contents)
		{
		}

		/// <summary>
		/// Constructs an integer with a tag.
		/// </summary>
		public Asn1Integer(Asn1Tag tag, long value)
			: base(tag)
		{
			this.Value = value;
		}

		/// <summary>
		/// Constructs a universal integer.
		/// </summary>
		public Asn1Integer(long value)
			: this(DefinedTag, value)
		{
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		public long Value { get; }

		public override byte[] ContentBytes => EncodeValue(this.Value);

		public override string ObjectTypeName => LdapResources.Asn1IntegerObjectTypeName;

		protected override string ValueText => this.Value.ToString();

		public static implicit operator long(Asn1Integer value)
		{
			return value.Value;
		}

		public static implicit operator Asn1Integer(long value)
		{
			return new Asn1Integer(value);
		}

		/// <summary>
		/// The shortest two's complement form, most significant octet first.
		/// </summary>
		internal static byte[] EncodeValue(long value)
		{
			var octets = BitConverter.GetBytes(value).Reverse().ToList();

			// An octet is redundant while it and the sign bit of the next one agree.
			while (octets.Count > 1
				&& ((octets[0] == 0x00 && (octets[1] & 0x80) == 0) || (octets[0] == 0xFF && (octets[1] & 0x80) != 0)))
			{
				octets.RemoveAt(0);
			}

			return octets.ToArray();
		}

		/// <summary>
		/// Reads a two's complement value of one to eight octets.
		/// </summary>
		internal static long DecodeValue(byte[] contents)
		{
			if (contents == null)
			{
				throw new ArgumentNullException(nameof(contents));
			}

			if (contents.Length == 0 || contents.Length > sizeof(long))
			{
				throw new ArgumentOutOfRangeException(nameof(contents), LdapResources.ArgOutOfRangeAsBytes);
			}

			long value = (sbyte)contents[0];

			foreach (var octet in contents.Skip(1))
			{
				value = (value << 8) | octet;
			}

			return value;
		}
	}
}
