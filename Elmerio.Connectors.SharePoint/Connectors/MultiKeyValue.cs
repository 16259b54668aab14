namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor;

    /// <summary>
    /// The key of one entity in the connector API of the older generation, which WSS3Connector and its factory
    /// are written against: its key values, without a key type, equal when the values are equal.
    /// </summary>
    public class MultiKeyValue : IEquatable<MultiKeyValue>
    {
        /// <summary>Initializes a new instance of the <see cref="MultiKeyValue"/> class.</summary>
        public MultiKeyValue(IEnumerable<IValue> keyValues)
        {
            if (keyValues == null) throw new ArgumentNullException("keyValues");
            KeyValues = keyValues.ToList();
        }

        /// <summary>Gets the key values, in key order.</summary>
        public IList<IValue> KeyValues { get; private set; }

        /// <inheritdoc />
        public bool Equals(MultiKeyValue other)
        {
            return other != null && KeyValues.SequenceEqual(other.KeyValues);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as MultiKeyValue);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return KeyValues.Aggregate(17, (hash, value) => (hash * 31) + (value == null ? 0 : value.GetHashCode()));
        }
    }
}
