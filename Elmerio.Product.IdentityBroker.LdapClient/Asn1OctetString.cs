namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Text;

	/// <summary>
	/// An OCTET STRING; text is held as UTF-8, as LDAP strings are.
	/// </summary>
	public class Asn1OctetString : Asn1Object
	{
		/// <summary>
		/// The universal OCTET STRING tag.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Universal(4, false);

		private readonly byte[] _Contents;

		/// <summary>
		/// Constructs an octet string from raw octets.
		/// </summary>
		public Asn1OctetString(Asn1Tag tag, byte[] contents)
			: base(tag)
		{
			if (contents == null)
			{
				throw new ArgumentNullException(nameof(contents));
			}

			this._Contents = contents;
		}

		/// <summary>
		/// Constructs an octet string holding the UTF-8 encoding of a text.
		/// </summary>
		public Asn1OctetString(Asn1Tag tag, string value)
			: this(tag, Encoding.UTF8.GetBytes(value ?? throw new ArgumentNullException(nameof(value))))
		{
		}

		/// <summary>
		/// Constructs a universal octet string from raw octets.
		/// </summary>
		public Asn1OctetString(byte[] contents)
			: this(DefinedTag, contents)
		{
		}

		/// <summary>
		/// Constructs a universal octet string holding the UTF-8 encoding of a text.
		/// </summary>
		public Asn1OctetString(string value)
			: this(DefinedTag, value)
		{
		}

		/// <summary>
		/// Gets the octets read as UTF-8 text.
		/// </summary>
		public string Value => Encoding.UTF8.GetString(this._Contents);

		public override byte[] ContentBytes => this._Contents;

		public override string ObjectTypeName => LdapResources.Asn1OctetStringObjectTypeName;

		protected override string ValueText => string.Format(LdapResources.QuotedStringTemplate, this.Value);

		public static implicit operator string(Asn1OctetString value)
		{
			return value?.Value;
		}

		public static implicit operator Asn1OctetString(string value)
		{
			return value == null ? null : new Asn1OctetString(value);
		}
	}
}
