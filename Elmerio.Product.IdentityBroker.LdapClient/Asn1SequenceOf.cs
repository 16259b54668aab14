namespace Elmerio.Product.IdentityBroker
{
	using System.Collections.Generic;

	/// <summary>
	/// A SEQUENCE OF elements of one type.
	/// </summary>
	/// <typeparam name="T">The type of the elements.</typeparam>
	public class Asn1SequenceOf<T> : Asn1SequenceBase<T> where T : IAsn1Object
	{
		/// <summary>
		/// Decodes a sequence from its content octets.
		/// </summary>
		public Asn1SequenceOf(Asn1Tag tag, byte[] contents)
			: base(tag, contents)
		{
		}

		/// <summary>
		/// Constructs a universal SEQUENCE OF from elements.
		/// </summary>
		public Asn1SequenceOf(IEnumerable<T> contents)
			: base(Asn1Sequence.DefinedTag, contents)
		{
		}

		/// <summary>
		/// Constructs a tagged SEQUENCE OF from elements.
		/// </summary>
		public Asn1SequenceOf(Asn1Tag tag, IEnumerable<T> contents)
			: base(tag, contents)
		{
		}

		public override string ObjectTypeName => LdapResources.Asn1SequenceOfObjectTypeName;
	}
}
