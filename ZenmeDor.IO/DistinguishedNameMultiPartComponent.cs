using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using ZenmeDor;

namespace ZenmeDor.IO
{
    /// <summary>
    /// Class to represent a multi-part DN component made up of several single components.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(DNAttributeType))]
    [KnownType(typeof(DistinguishedNameComponent))]
    public class DistinguishedNameMultiPartComponent : IDistinguishedNameMultiPartComponent
    {
        #region Public Constructors

        /// <summary>
        /// Constructor taking the single components that make up this multi-part component.
        /// </summary>
        /// <param name="distinguishedNameComponents">The distinguished name components.</param>
        public DistinguishedNameMultiPartComponent(IEnumerable<IDistinguishedNameComponent> distinguishedNameComponents)
        {
            // An empty sequence is accepted here, but ComponentKeySelector in DistinguishedName
            // fails on it.
            if (distinguishedNameComponents == null)
            {
                throw new ArgumentNullException("distinguishedNameComponents");
            }

            // The sequence is stored as given, without a copy, so later changes by the caller show
            // through.
            _DistinguishedNameComponents = distinguishedNameComponents;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the components within this multi-part distinguished name component.
        /// </summary>
        /// <value>Distinguished Name components.</value>
        public IEnumerable<IDistinguishedNameComponent> DistinguishedNameComponents
        {
            get { return _DistinguishedNameComponents; }
        }

        #endregion
        #region IEquatable<IDistinguishedNameMultiPartComponent> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        ///   <c>true</c> if the current object is equal to the other parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IDistinguishedNameMultiPartComponent other)
        {
            // Parts are sorted by type so "cn=a+sn=b" equals "sn=b+cn=a". A null other throws.
            return _DistinguishedNameComponents
                .OrderBy(component => component.AttributeType)
                .SequenceEqual(other.DistinguishedNameComponents
                    .OrderBy(component => component.AttributeType));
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
            if (obj is IDistinguishedNameMultiPartComponent)
            {
                return Equals(obj as IDistinguishedNameMultiPartComponent);
            }

            // A multi-part component can equal a plain component only when it holds exactly that
            // one part.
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
            var hash = 0;

            // XOR does not depend on order, which matches the sorted Equals. A single-part
            // component hashes the same as the plain component it equals.
            foreach (var component in _DistinguishedNameComponents)
            {
                hash ^= component.GetHashCode();
            }

            return hash;
        }

        #region IComparable<IDistinguishedNameMultiPartComponent> Members

        /// <summary>
        /// Compares the current instance with another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative order of the objects being compared.
        /// The return value has these meanings:
        /// Value Meaning Less than zero This instance precedes other in the sort order.
        /// Zero This instance occurs in the same position in the sort order as other.
        /// Greater than zero This instance follows other in the sort order.
        /// </returns>
        public int CompareTo(IDistinguishedNameMultiPartComponent other)
        {
            if (!Equals(other))
            {
                // Comparison sorts by type the same way Equals does, so the two stay consistent.
                return _DistinguishedNameComponents
                    .OrderBy(component => component.AttributeType)
                        .LDIFSequenceCompare(other.DistinguishedNameComponents
                            .OrderBy(component => component.AttributeType));
            }

            return 0;
        }

        #endregion

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(IDistinguishedNameComponent other)
        {
            // A single part compared with its plain equivalent counts as equal, which makes both
            // Equals overloads agree.
            return (DistinguishedNameComponents.Count() == 1)
                && DistinguishedNameComponents.First().Equals(other);
        }

        #region ToString

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return string.Join(ComponentSeparator.ToString(),
                _DistinguishedNameComponents
                    .Select(component => component.ToString())
                    .ToArray());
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
            // A plain component is compared as a multi-part component holding just that one part.
            var multiPart = other as IDistinguishedNameMultiPartComponent;
            if (multiPart == null && other is IDistinguishedNameComponent)
            {
                multiPart = new DistinguishedNameMultiPartComponent(
                    new[] { (IDistinguishedNameComponent)other });
            }

            return CompareTo(multiPart);
        }
        #endregion

        #endregion

        #region Private Declarations

        private const char ComponentSeparator = '+';

        [DataMember]
        private readonly IEnumerable<IDistinguishedNameComponent> _DistinguishedNameComponents;

        #endregion
    }
}
