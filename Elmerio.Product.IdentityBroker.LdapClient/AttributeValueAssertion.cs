using System;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Class representing an attribute type/value pair, or attribute value assertion.
	/// </summary>
	public class AttributeValueAssertion : Asn1Sequence
	{
		/// <summary>
		/// The index indicating the attribute name.
		/// </summary>
		private const int NameIndex = 0;

		/// <summary>
		/// The index indicating the attribute value.
		/// </summary>
		private const int ValueIndex = 1;

		/// <summary>
		/// A lazy evaluated reference to the string representing the component's name.
		/// </summary>
		private Lazy<string> _AttributeName;

		/// <summary>
		/// A lazy evaluated reference to the string representing the component's value.
		/// </summary>
		private Lazy<string> _AttributeValue;

		/// <summary>
		/// Constructs a new instance of an empty AttributeValuePair.
		/// </summary>
		public AttributeValueAssertion(string name, string value)
			: base((Asn1OctetString)name, (Asn1OctetString)value)
		{
			Init();
		}

		/// <summary>
		/// Constructs a new instance of a partially-specified AttributeValuePair.
		/// Used for deriving objects.
		/// </summary>
		protected AttributeValueAssertion(string name, string value, Asn1Tag tag)
			: base(tag, (Asn1OctetString)name, (Asn1OctetString)value)
		{
			Init();
		}

		/// <summary>
		/// The component's attribute name.
		/// </summary>
		public string AttributeName
		{
			get { return _AttributeName.Value; }
		}

		/// <summary>
		/// The component's attribute value.
		/// </summary>
		public string AttributeValue
		{
			get { return _AttributeValue.Value; }
		}

		private void Init()
		{
			_AttributeName = new Lazy<string>(() =>
			{
				try
				{
					// A non-octet-string element here throws InvalidCastException, which is not
					// caught and so is not turned into the out-of-range error.
					return (string)(Asn1OctetString)this[NameIndex];
				}
				catch (ArgumentOutOfRangeException ex)
				{
					throw HandleOutOfRangeException("AttributeName", "AttributeValueAssertion", NameIndex, ex);
				}
			});
			_AttributeValue = new Lazy<string>(() =>
			{
				try
				{
					return (string)(Asn1OctetString)this[ValueIndex];
				}
				catch (ArgumentOutOfRangeException ex)
				{
					throw HandleOutOfRangeException("AttributeValue", "AttributeValueAssertion", ValueIndex, ex);
				}
			});
		}
	}
}
