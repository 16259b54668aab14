namespace Elmerio.Product.IdentityBroker
{
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// A SET of elements; the order given is the order encoded.
	/// </summary>
	public class Asn1Set : Asn1SequenceBase<IAsn1Object>
	{
		/// <summary>
		/// The universal SET tag.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Universal(17, true);

		/// <summary>
		/// Decodes a set from its content octets.
		/// </summary>
		public Asn1Set(Asn1Tag tag, byte[] contents)
			: base(tag, contents)
		{
		}

		/// <summary>
		/// Constructs a universal SET from elements.
		/// </summary>
		public Asn1Set(IEnumerable<IAsn1Object> contents)
			: base(DefinedTag, contents)
		{
		}

		/// <summary>
		/// Constructs a universal SET from elements.
		/// </summary>
		public Asn1Set(params IAsn1Object[] contents)
			: base(DefinedTag, contents.AsEnumerable())
		{
		}

		public override string ObjectTypeName => LdapResources.Asn1SetObjectTypeName;
	}
}
