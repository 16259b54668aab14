#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using ZenmeDor;

#endregion

namespace ZenmeDor.IO
{
    /// <summary>
    /// Class that represents a TCP/IP Directory Service Distinguished Name as described in RFC 1779 / 2253
    /// See: http://www.faqs.ord/rfcs/rfc1779.html
    /// and: http://www.ietf.org/rfc/rfc2253.txt?number=2253
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(DistinguishedNameComponent))]
    [KnownType(typeof(DistinguishedNameMultiPartComponent))]
    public partial class DistinguishedName : IDistinguishedName, ICloneable<DistinguishedName>
    {
        #region Public Constructors

        /// <summary>
        /// Constructor taking the components that make up the distinguished name.
        /// </summary>
        /// <param name="components">The DN components making up the distinguished name.</param>
        public DistinguishedName(IEnumerable<IDistinguishedNameComponentBase> components)
        {
            // A null sequence is rejected before ToArray so the caller sees the parameter name
            // instead of a failure from LINQ.
            if (components == null)
            {
                throw new ArgumentNullException("components");
            }

            // The input is copied into an array once, so later changes to the caller's collection
            // do not reach this name, and the count check and storage see the same items.
            IDistinguishedNameComponentBase[] dnComponentBases = components.ToArray();

            // A name needs at least one component; RDN, GetParent and GetRoot all read the first
            // or last item and would fail on an empty list.
            if (!dnComponentBases.Any())
            {
                throw new ArgumentOutOfRangeException("components",
                                                      LDIFResources.InvalidComponentCountErrorMessage);
            }
            _Components = dnComponentBases;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Creates a deep clone of this instance.
        /// </summary>
        /// <returns>Deep clone of the current instance.</returns>
        public DistinguishedName Clone()
        {
            // Only the component list is copied; the component objects themselves are shared
            // between the clone and this instance.
            return new DistinguishedName(_Components.ToArray());
        }

        /// <summary>
        /// Gets the components that make up this distinguished name.
        /// </summary>
        /// <value>The components.</value>
        public IEnumerable<IDistinguishedNameComponentBase> Components
        {
            get { return _Components; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is the root Directory Server component.
        /// </summary>
        /// <value><c>true</c> if this instance is root component; otherwise, <c>false</c>.</value>
        public bool IsRoot
        {
            // A name with exactly one component counts as the root, so "dc=com" is root and
            // "dc=example,dc=com" is not.
            get { return _Components.Count() == RootDNComponentCount; }
        }

        /// <summary>
        /// Gets the rdn value for this DN (the first component in the dn).
        /// </summary>
        /// <value>The rdn.</value>
        public IDistinguishedNameComponentBase RDN
        {
            // The constructor's non-empty check guarantees First always finds an item here.
            get { return _Components.First(); }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Gets the parent of the current DN.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown when attempting to get the parent of the
        /// root DN.</exception>
        /// <returns>The parent DN of this instance.</returns>
        public IDistinguishedName GetParent()
        {
            // A root name has no parent, because skipping its only component would leave an empty
            // list that the constructor rejects.
            if (_Components.Count() == RootDNComponentCount)
            {
                throw new InvalidOperationException(LDIFResources.InvalidParentOfRootMessage);
            }

            // Components run from the leaf to the root, so dropping the first one gives the
            // parent: "cn=a,ou=b,dc=c" becomes "ou=b,dc=c".
            return new DistinguishedName(_Components.Skip(RootDNComponentCount));
        }

        #endregion

        /// <summary>
        /// Gets the level of the DN with the root node being level 0.
        /// </summary>
        /// <value>The level of the DN with the root node being level 0.</value>
        public int Level
        {
            // A single-component root gives level 0, and "cn=a,ou=b,dc=c" gives level 2.
            get { return _Components.Count() - 1; }
        }

        #region IEquatable<IDistinguishedName> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the <c>other</c> parameter; otherwise, <c>false</c>.</returns>
        public bool Equals(IDistinguishedName other)
        {
            var result = false;

            if (other != null)
            {
                // Both sides are sorted by attribute type before the pairwise comparison, so this
                // equality depends on which types are present, not on the order they appear in.
                result = _Components
                             .OrderBy(ComponentKeySelector)
                             .SequenceEqual(other.Components.OrderBy(ComponentKeySelector));
            }

            return result;
        }

        #region IComparable<IDistinguishedName> Members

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
        public int CompareTo(IDistinguishedName other)
        {
            // Sorting uses the same key as Equals, so ordering and equality group components the
            // same way. A null other throws here.
            return _Components.OrderBy(ComponentKeySelector)
                .LDIFSequenceCompare(other.Components.OrderBy(ComponentKeySelector));
        }

        #endregion

        #endregion
        #region Private Decalartions

        private const string DNComponentJoiner = ",";
        private const int RootDNComponentCount = 1;

        [DataMember]
        private readonly IEnumerable<IDistinguishedNameComponentBase> _Components;

        #endregion

        #region Object overloads

        /// <summary>
        /// Returns a value that indicates whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// True if <paramref name="obj"/> is an instance of <see cref="T:DistinguishedName"/> and equals the value of this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as IDistinguishedName);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the component hashes does not depend on order, which matches the
            // order-insensitive Equals. Two identical components cancel each other out.
            return _Components.Aggregate(0, (hashcode, component) => hashcode^component.GetHashCode());
        }

        /// <summary>
        /// Compares the current instance with another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative order of the objects being compared. The return value has these meanings:
        /// Value Meaning Less than zero This instance precedes <paramref name="obj"/> in the sort order.
        /// Zero This instance occurs in the same position in the sort order as <paramref name="obj"/>.
        /// Greater than zero This instance follows <paramref name="obj"/> in the sort order.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Any object that is not a DistinguishedName becomes null and is then dereferenced by
            // CompareTo.
            return CompareTo((IDistinguishedName) (obj as DistinguishedName));
        }

        /// <summary>
        /// Returns a string representation of the distinguised name.
        /// </summary>
        /// <returns>
        /// String representation of the distinguished name.
        /// </returns>
        public override string ToString()
        {
            return GetStringValue();
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="DistinguishedName"/>.
        /// </summary>
        /// <param name="dn">The DN.</param>
        /// <returns>The result of the conversion.</returns>
        public static implicit operator string(DistinguishedName dn)
        {
            if (dn == null)
            {
                throw new ArgumentNullException("dn");
            }

            return dn.GetStringValue();
        }

        /// <summary>
        /// Performs an implicit conversion to <see cref="DistinguishedName"/>.
        /// </summary>
        /// <param name="stringRepresentationOfDistinguishedName">The DN as a string.</param>
        /// <returns>The result of the conversion.</returns>
        public static implicit operator DistinguishedName(string stringRepresentationOfDistinguishedName)
        {
            // Null and empty strings both convert to a null name instead of throwing.
            if (string.IsNullOrEmpty(stringRepresentationOfDistinguishedName))
            {
                return null;
            }

            var converter = new DistinguishedNameConversionFromString(stringRepresentationOfDistinguishedName);
            return converter.CreateDistinguishedName();
        }

        /// <summary>
        ///  Implements the operator == as equality comparsion.
        /// </summary>
        /// <param name="dn1">The first DN instance.</param>
        /// <param name="dn2">The second DN instance.</param>
        /// <returns>
        ///   <c>true</c> if <paramref name="dn1"/> is equal to <paramref name="dn2"/>; otherwise, <c>false</c>.</returns>
        public static bool operator ==(DistinguishedName dn1, DistinguishedName dn2)
        {
            // object.Equals handles two nulls and one null first, then calls the overridden
            // Equals, so == does not recurse into itself.
            return Equals(dn1, dn2);
        }

        /// <summary>
        /// Implements the operator != as not equals operator and uses the == operator to determine equality.
        /// </summary>
        /// <param name="dn1">The first DN instance.</param>
        /// <param name="dn2">The second DN instance.</param>
        /// <returns>
        ///   <c>true</c> If <paramref name="dn1"/> does not equal <paramref name="dn2"/>; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(DistinguishedName dn1, DistinguishedName dn2)
        {
            return !(dn1 == dn2);
        }

        #endregion

        private string GetStringValue()
        {
            // Each component prints its own escaped form, so commas inside values do not split the
            // joined string.
            return string.Join(DNComponentJoiner,
                               _Components.Select(item => item.ToString()).ToArray());
        }

        /// <summary>
        /// A <see cref="IDistinguishedNameComponentBase" /> can be of type <see cref="IDistinguishedNameComponent" />
        /// or type <see cref="IDistinguishedNameMultiPartComponent" />; if an instance of <see cref="IDistinguishedNameComponent" />
        /// then return that instance's <see cref="DNAttributeType"/>; otherwise return the type of the first child in the component
        /// list of the multipart component.
        /// </summary>
        /// <param name="component">The distinguished name component can be of type <see cref="IDistinguishedNameComponent" />
        /// or <see cref="IDistinguishedNameMultiPartComponent" />.</param>
        /// <returns>Either the single <see cref="IDistinguishedNameComponent" />
        /// <see cref="DNAttributeType"/> or the <see cref="DNAttributeType" /> of the first item in an <see cref="IDistinguishedNameMultiPartComponent" />.</returns>
        private static DNAttributeType ComponentKeySelector(IDistinguishedNameComponentBase component)
        {
            // A multi-part component is keyed by its first part. An empty multi-part component
            // makes FirstOrDefault return null, and reading AttributeType then throws.
            return (component is IDistinguishedNameMultiPartComponent)
                ? ((IDistinguishedNameMultiPartComponent) component).DistinguishedNameComponents.FirstOrDefault().AttributeType
                : ((IDistinguishedNameComponent) component).AttributeType;
        }
    }
}
