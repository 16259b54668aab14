using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ZenmeDor {
	/// <summary>
	/// A class stating the presence of a difference of a particular key between two instances.
	/// </summary>
	[Serializable]
	public class Difference<TKey, TValue> : IDifference<TKey, TValue>, IEquatable<Difference<TKey, TValue>>, System.Xml.Serialization.IXmlSerializable {

		#region Private Constants

		private const string ChangedValueElementName = "changedValue";

		private const string KeyElementName = "key";

		private const string OriginalValueElementName = "originalValue";

		#endregion Private Constants


		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Difference{TKey, TValue}" /> class.
		/// </summary>
		public Difference() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Difference{TKey, TValue}" /> class.
		/// </summary>
		/// <param name="key">The key of the difference.</param>
		/// <param name="originalValue">The value of the key from the first instance.</param>
		/// <param name="changedValue">The value of the key from the second instance.</param>
		public Difference( TKey key, TValue originalValue, TValue changedValue  ) {
			Key = key;
			OriginalValue = originalValue;
			ChangedValue = changedValue;
		}

		#endregion Public Constructors


		#region Public Properties

		/// <summary>
		/// The value of the key from the second instance.
		/// </summary>
		public TValue ChangedValue {
			get;
			// Private setters keep the instance unchanged after construction, except that ReadXml
			// sets them while deserializing.
			private set;
		}

		/// <summary>
		/// The key of the difference.
		/// </summary>
		public TKey Key {
			get;
			private set;
		}

		/// <summary>
		/// The value of the key from the first instance.
		/// </summary>
		public TValue OriginalValue {
			get;
			private set;
		}

		#endregion Public Properties


		#region Public Methods


		/// <summary>
		/// Determines whether the specified <see cref="Difference{TKey, TValue}" /> is equal to the current <see cref="Difference{TKey, TValue}" />.
		/// </summary>
		/// <param name="other">The other.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="Difference{TKey, TValue}" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals( Difference<TKey, TValue> other ) {
			bool result = false;

			// A null other is never equal; the default comparers also treat two null members as
			// equal.
			if ( other != null ) {
				result = EqualityComparer<TKey>.Default.Equals( Key, other.Key ) &&
					EqualityComparer<TValue>.Default.Equals( OriginalValue, other.OriginalValue ) &&
					EqualityComparer<TValue>.Default.Equals( ChangedValue, other.ChangedValue );
			}

			return result;
		}


		/// <summary>
		/// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="System.Xml.Serialization.XmlSchemaProviderAttribute" /> to the class.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema( ) {
			return null;
		}


		/// <summary>
		/// Generates an object from its XML representation.
		/// </summary>
		/// <param name="reader">The <see cref="System.Xml.XmlReader" /> stream from which the object is deserialized.</param>
		public void ReadXml( System.Xml.XmlReader reader ) {
			// Steps past the wrapper start element so the reader sits on the first child; WriteXml
			// writes only the children, and the caller writes the wrapper.
			reader.Read();
			// The order key, originalValue, changedValue must match WriteXml, because the elements
			// are read one after another.
			Key = XmlSerializationUtility.ReadValue<TKey>( reader, KeyElementName );
			OriginalValue = XmlSerializationUtility.ReadValue<TValue>( reader, OriginalValueElementName );
			ChangedValue = XmlSerializationUtility.ReadValue<TValue>( reader, ChangedValueElementName );
			// Consumes the wrapper end element so the reader is left after this object for
			// whatever reads next.
			reader.Read();
		}


		/// <summary>
		/// Converts an object into its XML representation.
		/// </summary>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter" /> stream to which the object is serialized.</param>
		public void WriteXml( System.Xml.XmlWriter writer ) {
			XmlSerializationUtility.WriteValue( writer, KeyElementName, this.Key );
			XmlSerializationUtility.WriteValue( writer, OriginalValueElementName, this.OriginalValue );
			XmlSerializationUtility.WriteValue( writer, ChangedValueElementName, this.ChangedValue );
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" /> is equal to the current <see cref="System.Object" />.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with the current <see cref="System.Object" />.</param>
		/// <returns>
		///   <c>True</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals( object obj ) {
			// A non-Difference object, or a subclass seen through another generic type, casts to
			// null, so Equals(object) returns false rather than throwing.
			return this.Equals( obj as Difference<TKey, TValue> );
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode( ) {
			// XOR of the three hashes matches Equals, since equal instances hash alike. Swapping
			// OriginalValue and ChangedValue gives the same hash, so a difference and its reverse
			// collide.
			return EqualityComparer<TKey>.Default.GetHashCode( this.Key ) ^ EqualityComparer<TValue>.Default.GetHashCode( this.OriginalValue ) ^ EqualityComparer<TValue>.Default.GetHashCode( this.ChangedValue );
		}
		#endregion Public Methods

	}

}
