namespace Elmerio.Product.IdentityBroker
{
	using System;

	/// <summary>
	/// The identifier of a BER element: its class, its number and whether its encoding is constructed.
	/// </summary>
	/// <remarks>
	/// Only the single-octet form is used (tag numbers 0 to 30), which covers every LDAP tag.
	/// </remarks>
	public class Asn1Tag : IEquatable<Asn1Tag>
	{
		private const int ClassShift = 6;
		private const int ConstructedBit = 0x20;
		private const int NumberMask = 0x1F;
		private const int MaxNumber = 30;

		/// <summary>
		/// Constructs a tag from its parts.
		/// </summary>
		/// <param name="tagClass">The tag class.</param>
		/// <param name="number">The tag number, 0 to 30.</param>
		/// <param name="constructed">Whether the element holds other elements.</param>
		public Asn1Tag(TagClass tagClass, int number, bool constructed)
		{
			if (number < 0 || number > MaxNumber)
			{
				throw new ArgumentOutOfRangeException(nameof(number), LdapResources.ArgOutOfRangeTag);
			}

			this.TagClass = tagClass;
			this.Number = number;
			this.Constructed = constructed;
		}

		/// <summary>
		/// Constructs a tag from the identifier octet read from a BER stream.
		/// </summary>
		/// <param name="identifier">The identifier octet (0 to 255).</param>
		public Asn1Tag(int identifier)
			: this(GetTagClass(identifier), identifier & NumberMask, (identifier & ConstructedBit) != 0)
		{
		}

		/// <summary>
		/// The tag class.
		/// </summary>
		public TagClass TagClass { get; }

		/// <summary>
		/// The tag number within its class.
		/// </summary>
		public int Number { get; }

		/// <summary>
		/// Whether the element holds other elements.
		/// </summary>
		public bool Constructed { get; }

		/// <summary>
		/// A universal tag.
		/// </summary>
		public static Asn1Tag Universal(int number, bool constructed)
		{
			return new Asn1Tag(TagClass.Universal, number, constructed);
		}

		/// <summary>
		/// An application tag, as used by the LDAP protocol operations.
		/// </summary>
		public static Asn1Tag Application(int number, bool constructed)
		{
			return new Asn1Tag(TagClass.Application, number, constructed);
		}

		/// <summary>
		/// A context-specific tag.
		/// </summary>
		public static Asn1Tag Context(int number, bool constructed)
		{
			return new Asn1Tag(TagClass.Context, number, constructed);
		}

		/// <summary>
		/// The identifier octet of this tag, with the constructed bit set when <paramref name="constructed"/> is true
		/// or the tag itself is constructed.
		/// </summary>
		public byte GetIdentifier(bool constructed)
		{
			return (byte)(((int)this.TagClass << ClassShift) | (constructed || this.Constructed ? ConstructedBit : 0) | this.Number);
		}

		public bool Equals(Asn1Tag other)
		{
			return !ReferenceEquals(other, null)
				&& other.TagClass == this.TagClass
				&& other.Number == this.Number
				&& other.Constructed == this.Constructed;
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as Asn1Tag);
		}

		public override int GetHashCode()
		{
			return this.GetIdentifier(false);
		}

		public static bool operator ==(Asn1Tag left, Asn1Tag right)
		{
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		public static bool operator !=(Asn1Tag left, Asn1Tag right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Gives the class and number, for example "Application 3".
		/// </summary>
		public override string ToString()
		{
			return $"{this.TagClass} {this.Number}";
		}

		private static TagClass GetTagClass(int identifier)
		{
			if (identifier < 0 || identifier > byte.MaxValue || (identifier & NumberMask) > MaxNumber)
			{
				throw new ArgumentOutOfRangeException(nameof(identifier), LdapResources.ArgOutOfRangeTag);
			}

			return (TagClass)(identifier >> ClassShift);
		}
	}
}
