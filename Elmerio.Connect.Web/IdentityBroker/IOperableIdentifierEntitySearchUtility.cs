namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;

    /// <summary>
    /// The operators a column of one value type can be searched with, by kind of term and operator.
    /// </summary>
    public interface IOperableIdentifierEntitySearchUtility<TOperator, TKey, TEntity, TIEntity>
    {
        /// <summary>Gets the operators by kind of term ("Value", "Is-Null") and operator.</summary>
        IDictionary<string, IDictionary<string, TOperator>> SupportedOperatorUtilities { get; }
    }
}
