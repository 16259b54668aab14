namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using System.Linq;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The operators of one value type.
    /// </summary>
    public class OperableIdentifierEntitySearchUtility<TKey, TEntity, TIEntity>
        : IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<TKey, TEntity, TEntity>, TKey, TEntity, TEntity>
    {
        /// <summary>The kind of term comparing the value.</summary>
        public const string ValueAttribute = "Value";

        /// <summary>The kind of term testing for no value.</summary>
        public const string IsNullAttribute = "Is-Null";

        /// <summary>
        /// Initializes a new instance of the <see cref="OperableIdentifierEntitySearchUtility{TKey, TEntity, TIEntity}"/> class.
        /// </summary>
        /// <param name="valueType">The value type of the column.</param>
        /// <param name="valueOperators">The operators comparing a value; none when the type cannot be compared.</param>
        public OperableIdentifierEntitySearchUtility(ValueType valueType, IEnumerable<string> valueOperators)
        {
            SupportedOperatorUtilities = new Dictionary<string, IDictionary<string, IOperatorEntitySearchUtility<TKey, TEntity, TEntity>>>();
            var comparing = valueOperators.ToDictionary(searchOperator => searchOperator, searchOperator => (IOperatorEntitySearchUtility<TKey, TEntity, TEntity>)new OperatorEntitySearchUtility<TKey, TEntity, TEntity>(searchOperator, valueType));
            if (comparing.Any())
            {
                SupportedOperatorUtilities[ValueAttribute] = comparing;
            }

            SupportedOperatorUtilities[IsNullAttribute] = new[] { "==", "!=" }.ToDictionary(searchOperator => searchOperator, searchOperator => (IOperatorEntitySearchUtility<TKey, TEntity, TEntity>)new OperatorEntitySearchUtility<TKey, TEntity, TEntity>(searchOperator, ValueType.Boolean));
        }

        /// <inheritdoc/>
        public IDictionary<string, IDictionary<string, IOperatorEntitySearchUtility<TKey, TEntity, TEntity>>> SupportedOperatorUtilities { get; private set; }
    }
}
