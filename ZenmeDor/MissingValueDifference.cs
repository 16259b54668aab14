/*
 * Pairs a key with the value missing for it, and writes both to XML as key then missingValue
 * elements through XmlSerializationUtility. Equality and hashing compare both parts with default
 * comparers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenmeDor
{
	[Serializable]
	public class MissingValueDifference<TKey, TValue> : IMissingValueDifference<TKey, TValue>, IXmlSerializable, IEquatable<MissingValueDifference<TKey, TValue>>
	{
		private const string _Key_ElementName = "key";
		private const string _MissingValue_ElementName = "missingValue";

		private TKey _Key;
		public TKey Key
		{
			get { return _Key; }
		}

		private TValue _MissingValue;
		public TValue MissingValue
		{
			get { return _MissingValue; }
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create the object before ReadXml
		/// fills its fields.
		/// </summary>
		public MissingValueDifference()
		{
		}

		public MissingValueDifference(TKey key, TValue missingValue)
		{
			_Key = key;
			_MissingValue = missingValue;
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// The first Read steps past the wrapping start element and the last Read past its end
		/// element. The two ReadValue calls must keep the order that WriteXml uses.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			reader.Read();

			_Key = XmlSerializationUtility.ReadValue<TKey>(reader, _Key_ElementName);
			_MissingValue = XmlSerializationUtility.ReadValue<TValue>(reader, _MissingValue_ElementName);

			reader.Read();
		}

		public void WriteXml(XmlWriter writer)
		{
			XmlSerializationUtility.WriteValue(writer, _Key_ElementName, _Key);
			XmlSerializationUtility.WriteValue(writer, _MissingValue_ElementName, _MissingValue);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as MissingValueDifference<TKey, TValue>);
		}

		public bool Equals(MissingValueDifference<TKey, TValue> other)
		{
			bool result = false;

			if (other != null)
			{
				result = EqualityComparer<TKey>.Default.Equals(_Key, other._Key) && EqualityComparer<TValue>.Default.Equals(_MissingValue, other._MissingValue);
			}

			return result;
		}

		public override int GetHashCode()
		{
			// With XOR, a key and value of the same type hash alike when swapped, but Equals still
			// tells them apart.
			return EqualityComparer<TKey>.Default.GetHashCode(_Key) ^ EqualityComparer<TValue>.Default.GetHashCode(_MissingValue);
		}
	}
}
