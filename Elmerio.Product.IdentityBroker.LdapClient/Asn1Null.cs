namespace Elmerio.Product.IdentityBroker
{
	using System;

	/// <summary>
	/// A NULL: no content octets.
	/// </summary>
	public class Asn1Null : Asn1Object
	{
		/// <summary>
		/// The universal NULL tag.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Universal(5, false);

		/// <summary>
		/// Constructs a universal NULL.
		/// </summary>
		public Asn1Null()
			: this(DefinedTag)
		{
		}

		/// <summary>
		/// Constructs a NULL with a tag.
		/// </summary>
		public Asn1Null(Asn1Tag tag)
			: base(tag)
		{
		}

		/// <summary>
		/// Decodes a NULL; it must have no content octets.
		/// </summary>
		public Asn1Null(Asn1Tag tag, byte[] contents)
			: base(tag)
		{
			if (contents == null)
			{
				throw new ArgumentNullException(nameof(contents));
			}

			if (contents.Length != 0)
			{
				throw new ArgumentOutOfRangeException(nameof(contents), LdapResources.ArgOutOfRangeAsBytes);
			}
		}

		public override byte[] ContentBytes => new byte[0];

		public override string ObjectTypeName => LdapResources.Asn1NullObjectTypeName;

		protected override string ValueText => string.Empty;
	}
}
