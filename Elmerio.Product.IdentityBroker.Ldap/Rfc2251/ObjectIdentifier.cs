/*
 * Holds an object identifier's dotted text, trimmed, and compares identifiers by exact ordinal
 * text. The explicit conversion builds one from a string, and a null string is refused.
 */
using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// An object identifier held in its dotted form.
    /// </summary>
    public class ObjectIdentifier : IEquatable<ObjectIdentifier>
    {
        private readonly string _Value;

        /// <summary>Creates the identifier.</summary>
        public ObjectIdentifier(string value)
        {
            if (value == null) throw new ArgumentNullException("value");
            // Trimming makes " 1.2.3 " equal "1.2.3".
            _Value = value.Trim();
        }

        /// <summary>Dotted form to identifier.</summary>
        public static explicit operator ObjectIdentifier(string value)
        {
            return new ObjectIdentifier(value);
        }

        /// <inheritdoc />
        public bool Equals(ObjectIdentifier other)
        {
            // No numeric normalisation happens, so "1.02" and "1.2" are different identifiers.
            return other != null && string.Equals(_Value, other._Value, StringComparison.Ordinal);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as ObjectIdentifier);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash comes from the same trimmed text Equals compares, so equal identifiers hash
            // alike.
            return _Value.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _Value;
        }
    }
}
