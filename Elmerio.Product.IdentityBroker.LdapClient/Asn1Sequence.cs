namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// A SEQUENCE of elements of any type.
	/// </summary>
	public class Asn1Sequence : Asn1SequenceBase<IAsn1Object>
	{
		/// <summary>
		/// The universal SEQUENCE tag.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Universal(16, true);

		/// <summary>
		/// Decodes a universal SEQUENCE from its content octets.
		/// </summary>
		public Asn1Sequence(byte[] contents)
			: base(DefinedTag, contents)
		{
		}

		/// <summary>
		/// Decodes a sequence from its content octets.
		/// </summary>
		public Asn1Sequence(Asn1Tag tag, byte[] contents)
			: base(tag, contents)
		{
		}

		/// <summary>
		/// Constructs a universal SEQUENCE from elements.
		/// </summary>
		public Asn1Sequence(params IAsn1Object[] contents)
			: base(DefinedTag, contents.AsEnumerable())
		{
		}

		/// <summary>
		/// Constructs a universal SEQUENCE from elements.
		/// </summary>
		public Asn1Sequence(IEnumerable<IAsn1Object> contents)
			: base(DefinedTag, contents)
		{
		}

		/// <summary>
		/// Constructs a sequence from elements.
		/// </summary>
		public Asn1Sequence(Asn1Tag tag, params IAsn1Object[] contents)
			: base(tag, contents.AsEnumerable())
		{
		}

		/// <summary>
		/// Constructs a sequence from elements.
		/// </summary>
		public Asn1Sequence(Asn1Tag tag, IEnumerable<IAsn1Object> contents)
			: base(tag, contents)
		{
		}

		/// <summary>
		/// Constructs a sequence from plain values: strings become OCTET STRING, enumerations ENUMERATED,
		/// integers INTEGER and booleans BOOLEAN; elements are kept as they are.
		/// </summary>
		protected Asn1Sequence(Asn1Tag tag, params object[] contents)
			: base(tag, contents.Select(ToElement))
		{
		}

		public override string ObjectTypeName => LdapResources.Asn1SequenceObjectTypeName;

		private static IAsn1Object ToElement(object value)
		{
			switch (value)
			{
				case IAsn1Object element:
					return element;
				case string text:
					return new Asn1OctetString(text);
				case Enum enumeration:
					return (Asn1Enumerated)enumeration;
				case bool flag:
					return new Asn1Boolean(flag);
				case int number:
					return new Asn1Integer(number);
				case long number:
					return new Asn1Integer(number);
				default:
					throw new ArgumentException(LdapResources.ArgOutOfRangeObjType, nameof(value));
			}
		}
	}
}
