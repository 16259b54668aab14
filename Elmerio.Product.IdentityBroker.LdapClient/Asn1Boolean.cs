namespace Elmerio.Product.IdentityBroker
{
	using System;

	/// <summary>
	/// A BOOLEAN; true is encoded as 0xFF and false as 0x00.
	/// </summary>
	public class Asn1Boolean : Asn1Object
	{
		/// <summary>
		/// The universal BOOLEAN tag.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Universal(1, false);

		/// <summary>
		/// Decodes a boolean from its single content octet; any non-zero octet is true.
		/// </summary>
		public Asn1Boolean(Asn1Tag tag, byte[] contents)
			: base(tag)
		{
			if (contents == null)
			{
				throw new ArgumentNullException(nameof(contents));
			}

			if (contents.Length != 1)
			{
				throw new ArgumentOutOfRangeException(nameof(contents), LdapResources.ArgOutOfRangeAsBytes);
			}

			this.Value = contents[0] != 0;
		}

		/// <summary>
		/// Constructs a universal boolean.
		/// </summary>
		public Asn1Boolean(bool value)
			: base(DefinedTag)
		{
			this.Value = value;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		public bool Value { get; }

		public override byte[] ContentBytes => new[] { this.Value ? (byte)0xFF : (byte)0x00 };

		public override string ObjectTypeName => LdapResources.Asn1BooleanObjectTypeName;

		protected override string ValueText => this.Value ? LdapResources.Asn1BooleanTrueValue : LdapResources.Asn1BooleanFalseValue;

		public static implicit operator bool(Asn1Boolean value)
		{
			return value.Value;
		}

		public static implicit operator Asn1Boolean(bool value)
		{
			return new Asn1Boolean(value);
		}
	}
}
