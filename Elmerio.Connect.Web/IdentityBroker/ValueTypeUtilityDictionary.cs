/*
 * Maps each value type to a search utility that lists the operators allowed on it. The constructor
 * fills single-valued types from the three static operator lists. It then derives an entry for
 * each multi-valued variant from the single-valued one. TIEntity serves only to choose the utility
 * class built for each entry.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The search operators of each value type.
    /// </summary>
    public class ValueTypeUtilityDictionary<TKey, TEntity, TIEntity>
        : Dictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<TKey, TEntity, TEntity>, TKey, TEntity, TEntity>>
    {
        /// <summary>
        /// Operators for types that can only be compared for equality.
        /// </summary>
        private static readonly string[] Equality = { "==", "!=" };

        /// <summary>
        /// Operators for types with an order, such as numbers, dates and times.
        /// </summary>
        private static readonly string[] Ordered = { "==", "!=", "<", "<=", ">", ">=" };

        /// <summary>
        /// Operators for text-like types: equality plus substring tests.
        /// </summary>
        private static readonly string[] Text = { "==", "!=", "Contains", "StartsWith", "EndsWith" };

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueTypeUtilityDictionary{TKey, TEntity, TIEntity}"/> class.
        /// </summary>
        /// <param name="keyFactory">Makes the key of a column from its name.</param>
        public ValueTypeUtilityDictionary(Func<string, TKey> keyFactory)
        {
            // The factory is checked first, so a null argument throws before any entry is added.
            if (keyFactory == null)
            {
                throw new ArgumentNullException("keyFactory");
            }

            // The constructor only stores the factory; nothing else here calls it.
            KeyFactory = keyFactory;
            foreach (var type in new[] { ValueType.String, ValueType.DistinguishedName })
            {
                Add(type, Text);
            }

            foreach (var type in new[] { ValueType.Integer, ValueType.Long, ValueType.Decimal, ValueType.Double, ValueType.Float, ValueType.Byte, ValueType.SByte, ValueType.Int16, ValueType.UInt16, ValueType.Date, ValueType.DateTime, ValueType.Timestamp, ValueType.TimeSpan, ValueType.Time })
            {
                Add(type, Ordered);
            }

            foreach (var type in new[] { ValueType.Boolean, ValueType.Guid, ValueType.Flag })
            {
                Add(type, Equality);
            }

            // These types get an empty operator list, so they still have entries but allow no
            // operator.
            foreach (var type in new[] { ValueType.Binary, ValueType.Group, ValueType.Unknown })
            {
                Add(type, new string[0]);
            }

            // ToArray snapshots the keys because the loop adds entries; enumerating Keys directly
            // while adding would throw InvalidOperationException. Unknown is skipped, so Unknown |
            // MultiValue never gets an entry.
            foreach (var type in Keys.Where(type => type != ValueType.Unknown).ToArray())
            {
                // The multi-valued variant allows only == and != when its single-valued utility's
                // SupportedOperatorUtilities holds the ValueAttribute key, and allows nothing
                // otherwise. For example, Boolean | MultiValue gets == and != only if Boolean's
                // utility holds that key.
                Add(type | ValueType.MultiValue, this[type].SupportedOperatorUtilities.ContainsKey(OperableIdentifierEntitySearchUtility<TKey, TEntity, TIEntity>.ValueAttribute) ? Equality : new string[0]);
            }
        }

        /// <summary>
        /// Gets what makes the key of a column from its name.
        /// </summary>
        public Func<string, TKey> KeyFactory { get; private set; }

        /// <summary>
        /// This overload of Add sets entries through the indexer.
        /// </summary>
        private void Add(ValueType type, IEnumerable<string> operators)
        {
            // Assigning through the indexer replaces an existing entry where Dictionary.Add would
            // throw, so a type listed twice keeps its last operator set.
            this[type] = new OperableIdentifierEntitySearchUtility<TKey, TEntity, TIEntity>(type, operators);
        }
    }
}
