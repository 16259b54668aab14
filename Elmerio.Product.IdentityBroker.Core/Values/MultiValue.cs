/*
 * Holds a list of IValue items of one type and presents it both as an IMultiValue and as an
 * enumerable. Equality, hash and text are all taken over the items in their list order. The
 * reported ValueType combines the MultiValue flag with the type of the first item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor.Value
{
    /// <summary>Several values of one type.</summary>
    public class MultiValue<T> : IMultiValue, IEnumerable<T>
        where T : IValue
    {
        private readonly List<T> _Values;

        /// <summary>Creates the value.</summary>
        public MultiValue(IEnumerable<T> values)
        {
            // A null source gives an empty list; ToList copies the items, so later changes to the
            // source do not reach this value.
            _Values = (values ?? Enumerable.Empty<T>()).ToList();
        }

        /// <summary>Creates an empty value.</summary>
        public MultiValue()
            : this(null)
        {
        }

        /// <summary>The item values; setting replaces them all.</summary>
        public T[] Value
        {
            // Returns a fresh array on each call, so changing that array leaves the stored items
            // as they were; only the setter replaces them.
            get { return _Values.ToArray(); }
            set
            {
                _Values.Clear();
                if (value != null) _Values.AddRange(value);
            }
        }

        /// <summary>MultiValue with the type of the items (e.g. MultiValueString), as callers switch on it.</summary>
        public ZenmeDor.ValueType ValueType
        {
            // Only the first item decides: a list of strings gives MultiValue combined with
            // String, and an empty list gives MultiValue combined with Unknown.
            get { return ZenmeDor.ValueType.MultiValue | (_Values.Count > 0 ? _Values[0].ValueType : ZenmeDor.ValueType.Unknown); }
        }

        /// <inheritdoc />
        public IEnumerable<IValue> Values
        {
            get { return _Values.Cast<IValue>(); }
        }

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            return _Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as MultiValue<T>;
            return other != null && _Values.SequenceEqual(other._Values);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The count agrees with Equals, which can only match lists of equal length.
            return _Values.Count;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Joins the items with ';' in list order, so items printing as a, b and c give a;b;c,
            // and a null item leaves an empty slot.
            return string.Join(";", _Values);
        }

        /// <inheritdoc />
        public string ToString(IFormatProvider provider)
        {
            return string.Join(";", _Values.Select(v => v == null ? string.Empty : v.ToString(provider)));
        }
    }
}
