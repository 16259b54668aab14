namespace Elmerio.Product.IdentityBroker
{
	using System;

	/// <summary>
	/// An ENUMERATED value, encoded like an integer.
	/// </summary>
	public class Asn1Enumerated : Asn1Object
	{
		/// <summary>
		/// The universal ENUMERATED tag.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Universal(10, false);

		/// <summary>
		/// Decodes an enumerated value from its content octets.
		/// </summary>
		public Asn1Enumerated(Asn1Tag tag, byte[] contents)
			: base(tag)
		{
			this.Value = Asn1Integer.DecodeValue(contents);
		}

		/// <summary>
		/// Constructs a universal enumerated value.
		/// </summary>
		public Asn1Enumerated(long value)
			: base(DefinedTag)
		{
			this.Value = value;
		}

		/// <summary>
		/// Gets the number of the value.
		/// </summary>
		public long Value { get; }

		public override byte[] ContentBytes => Asn1Integer.EncodeValue(this.Value);

		public override string ObjectTypeName => LdapResources.Asn1EnumeratedObjectTypeName;

		protected override string ValueText => this.Value.ToString();

		/// <summary>
		/// Encodes the number of an enumeration member.
		/// </summary>
		public static implicit operator Asn1Enumerated(Enum value)
		{
			return value == null ? null : new Asn1Enumerated(Convert.ToInt64(value));
		}
	}
}
