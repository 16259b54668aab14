/*
 * Names an entity field, comparing case-insensitively in the invariant culture; the hash uses the
 * same comparer, so equal keys always hash alike. The implicit conversion lets a plain string be
 * passed wherever a key is expected, such as AdapterEntity.SetValue. A null name, including a null
 * string converted implicitly, throws ArgumentNullException.
 */
using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of an entity value: the field name.</summary>
    public class AdapterEntityValueCollectionKey : IEquatable<AdapterEntityValueCollectionKey>
    {
        /// <summary>Creates the key.</summary>
        public AdapterEntityValueCollectionKey(string valueName)
        {
            if (valueName == null) throw new ArgumentNullException("valueName");
            ValueName = valueName;
        }

        /// <summary>The field name.</summary>
        public string ValueName { get; private set; }

        /// <summary>Field name to key.</summary>
        public static implicit operator AdapterEntityValueCollectionKey(string valueName)
        {
            return new AdapterEntityValueCollectionKey(valueName);
        }

        /// <inheritdoc />
        public bool Equals(AdapterEntityValueCollectionKey other)
        {
            return other != null && string.Equals(ValueName, other.ValueName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as AdapterEntityValueCollectionKey);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(ValueName);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return ValueName;
        }
    }
}
