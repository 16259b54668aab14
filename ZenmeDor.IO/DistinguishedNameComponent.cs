#region Using Directives

using System;
using System.Runtime.Serialization;

using ZenmeDor;

#endregion

namespace ZenmeDor.IO
{
    /// <summary>
    /// Class to represent a single DN component.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(DNAttributeType))]
    public class DistinguishedNameComponent : IDistinguishedNameComponent
    {
        #region Public Constructors

        /// <summary>
        /// Constructor setting the <PARAMREF Name="attributeType"/> and <PARAMREF Name="attributeValue"/>.
        /// </summary>
        /// <param name="attributeType">The DN attribute type.</param>
        /// <param name="attributeValue">The attribute value.</param>
        public DistinguishedNameComponent(DNAttributeType attributeType, string attributeValue)
        {
            if (attributeValue == null)
            {
                throw new ArgumentNullException("attributeValue");
            }
            // Empty values are refused so every component prints as "type=value" with something
            // after the equals sign.
            if (attributeValue == string.Empty)
            {
                throw new ArgumentOutOfRangeException("attributeValue");
            }

            _AttributeType = attributeType;
            _AttributeValue = attributeValue;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the attribute type for use in this DN component.
        /// </summary>
        /// <value>The component type.</value>
        public DNAttributeType AttributeType
        {
            get { return _AttributeType; }
        }

        /// <summary>
        /// Gets the attribute value for within this DN component.
        /// </summary>
        /// <value>The component value.</value>
        public string AttributeValue
        {
            get { return _AttributeValue; }
        }

        #endregion
        #region IEquatable<IDistinguishedNameComponent> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(IDistinguishedNameComponent other)
        {
            return other != null
                && other.AttributeType == _AttributeType
                && other.AttributeValue == _AttributeValue;
        }

        #endregion

        #region Object overloads

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as IDistinguishedNameComponent);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The value is never null after the constructor checks; the guard still keeps this
            // hash from throwing.
            var hashCode = _AttributeType.GetHashCode();

            if (_AttributeValue != null)
            {
                hashCode ^= _AttributeValue.GetHashCode();
            }

            return hashCode;
        }

        #region IComparable<IDistinguishedNameComponent> Members

        /// <summary>
        /// Compares the current instance with another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative order of the objects being compared. The return value has these meanings:
        /// Value Meaning Less than zero This instance precedes <paramref name="other"/> in the sort order.
        /// Zero This instance occurs in the same position in the sort order as <paramref name="other"/>.
        /// Greater than zero This instance follows <paramref name="other"/> in the sort order.
        /// </returns>
        public int CompareTo(IDistinguishedNameComponent other)
        {
            // Types are compared as case-insensitive names, not by their underlying enum numbers.
            var result = String.Compare(_AttributeType.ToString(), other.AttributeType.ToString(),
                                        true);

            if (!Equals(other))
            {
                // Values decide the order only when the types tie. Values are compared ignoring
                // case, so two components that differ only in letter case are unequal but still
                // return 0 here.
                return result == 0 ? String.Compare(_AttributeValue, other.AttributeValue,
                                                    true) : result;
            }

            return 0;
        }

        #endregion

        /// <summary>
        /// Returns a string representation of the distinguished name component.
        /// </summary>
        /// <returns>
        /// String representation of the distinguished name component.
        /// </returns>
        public override string ToString()
        {
            // Special characters in the value are escaped on output so the printed name can be
            // parsed back.
            var value = AttributeValueAdapter.Transform(_AttributeValue);

            return string.Format(DNComponentTemplate, 
                                 DNAttributeTypeNames.GetName(_AttributeType), 
                                 value);
        }

        #endregion
        #region Public Static Methods

        /// <summary>
        /// Creates a <see cref="IDistinguishedNameComponent"/> object from the specified dn component string.
        /// </summary>
        /// <param name="dnComponentString">The dn component string.</param>
        /// <returns>Instance representing the distiguished name component.</returns>
        public static IDistinguishedNameComponent CreateDNComponent(string dnComponentString)
        {
            if (dnComponentString == null)
            {
                throw new ArgumentNullException("dnComponentString");
            }

            // The limit of two splits at the first '=' only, so "cn=a=b" gives the type "cn" and
            // the value "a=b".
            var splitComponent = dnComponentString.Split(new[] { DNComponentValueSeparator }, DNComponentSplitCount);
            if (splitComponent.Length != DNComponentSplitCount)
            {
                throw new ArgumentException(string.Format(LDIFResources.InvalidDNComponentFormatMessageTemplate, dnComponentString));
            }

            var attributeTypeString = splitComponent[0];
            var attributeValue = splitComponent[1];

            // The type name is matched to the enum ignoring case; an unknown name throws from
            // Enum.Parse.
            var attributeType = (DNAttributeType)Enum.Parse(typeof(DNAttributeType), attributeTypeString, true);
            // The value is unescaped here, so a raw component string such as "cn=a\,b" stores
            // "a,b".
            var adaptedAttributeValue = AttributeValueParserAdapter.Transform(attributeValue);

            return new DistinguishedNameComponent(attributeType, adaptedAttributeValue);
        }
        #endregion

        #region IComparable<IDistinguishedNameComponentBase> Members

        /// <summary>
        /// Compares the current instance with another distinguished name component.
        /// </summary>
        /// <param name="other">The component to compare with this instance.</param>
        /// <returns>The relative order of the compared components.</returns>
        public int CompareTo(IDistinguishedNameComponentBase other)
        {
            // A multi-part argument is compared with this component as a multi-part component
            // holding just this one part, the order the multi-part component itself gives.
            var component = other as IDistinguishedNameComponent;
            if (component == null && other != null)
            {
                return new DistinguishedNameMultiPartComponent(new[] { this }).CompareTo(other);
            }

            return CompareTo(component);
        }

        #endregion

        #region Private Declarations

        private const int DNComponentSplitCount = 2;
        private const string DNComponentTemplate = "{0}={1}";
        private const char DNComponentValueSeparator = '=';

        [DataMember]
        private readonly DNAttributeType _AttributeType;

        [DataMember]
        private readonly string _AttributeValue;

        /// <summary>
        /// Escapes attribute values when writing the component as a string.
        /// </summary>
        private static readonly IValueAdapter<string, string> AttributeValueAdapter
            = new DNComponentAttributeValueAdapter();

        /// <summary>
        /// Unescapes attribute values when parsing the component from a string.
        /// </summary>
        private static readonly IValueAdapter<string, string> AttributeValueParserAdapter
            = new DNComponentAttributeValueParserAdapter();

        #endregion
    }
}
