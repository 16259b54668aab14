namespace Elmerio.Connect.Web
{
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// An operator of a search.
    /// </summary>
    public class OperatorEntitySearchUtility<TKey, TEntity, TIEntity> : IOperatorEntitySearchUtility<TKey, TEntity, TIEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorEntitySearchUtility{TKey, TEntity, TIEntity}"/> class.
        /// </summary>
        public OperatorEntitySearchUtility(string searchOperator, ValueType valueType)
        {
            Operator = searchOperator;
            ValueType = valueType;
        }

        /// <inheritdoc/>
        public string Operator { get; private set; }

        /// <inheritdoc/>
        public ValueType ValueType { get; private set; }
    }
}
