namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// The key of an entity: the values of its key fields, in the order of the fields.
    /// </summary>
    /// <typeparam name="TKey">The type of the key fields' names.</typeparam>
    public sealed class MultiKeyValue<TKey> : IEquatable<MultiKeyValue<TKey>>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiKeyValue{TKey}"/> class.
        /// </summary>
        public MultiKeyValue(IEnumerable<IValue> keyValues)
        {
            if (keyValues == null)
            {
                throw new ArgumentNullException("keyValues");
            }

            KeyValues = keyValues.ToArray();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiKeyValue{TKey}"/> class from the key fields and their values.
        /// </summary>
        public MultiKeyValue(IEnumerable<TKey> keys, IEnumerable<IValue> keyValues)
            : this(keyValues)
        {
        }

        /// <summary>
        /// The values of the key fields.
        /// </summary>
        public IValue[] KeyValues { get; }

        /// <summary>
        /// The key as text: its values, comma separated.
        /// </summary>
        public string Key
        {
            get { return ToString(); }
        }

        /// <summary>
        /// The first key value, converted to the given type.
        /// </summary>
        public T Name<T>()
        {
            return (T)Convert.ChangeType(KeyValues[0].ToString(), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        public bool Equals(MultiKeyValue<TKey> other)
        {
            return other != null && KeyValues.Length == other.KeyValues.Length
                   && KeyValues.Zip(other.KeyValues, (a, b) => string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)).All(same => same);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as MultiKeyValue<TKey>);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(ToString());
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Join(",", KeyValues.Select(value => Convert.ToString(value, CultureInfo.InvariantCulture)));
        }
    }
}
