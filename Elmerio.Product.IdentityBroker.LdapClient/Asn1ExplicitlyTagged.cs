namespace Elmerio.Product.IdentityBroker
{
	using System;

	/// <summary>
	/// An element wrapped in an explicit tag: the encoding holds the tag and then the whole encoding of the value.
	/// </summary>
	/// <typeparam name="T">The type of the wrapped element.</typeparam>
	public class Asn1ExplicitlyTagged<T> : Asn1Object where T : IAsn1Object
	{
		/// <summary>
		/// Wraps a value in a tag.
		/// </summary>
		/// <param name="tag">The explicit tag.</param>
		/// <param name="value">The wrapped element.</param>
		public Asn1ExplicitlyTagged(Asn1Tag tag, T value)
			: base(tag)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			this.Value = value;
		}

		/// <summary>
		/// Gets the wrapped element.
		/// </summary>
		public T Value { get; }

		public override byte[] ContentBytes => this.Value.EncodedBytes;

		public override string ObjectTypeName => LdapResources.Asn1ExplicitlyTaggedObjectTypeName;

		protected override bool IsConstructed => true;

		protected override string ValueText => this.Value.ToString();
	}
}
