namespace Elmerio.Product.Plus
{
    /// <summary>
    /// How a filter compares an adapter value with its filter value.
    /// </summary>
    public enum FilterOperatorType
    {
        /// <summary>No operator.</summary>
        None,

        /// <summary>Every entity passes.</summary>
        All,

        /// <summary>The field has a value.</summary>
        Exist,

        /// <summary>The field is null.</summary>
        IsNull,

        /// <summary>The field is not null.</summary>
        IsNotNull,

        /// <summary>The value equals the filter value.</summary>
        Equal,

        /// <summary>The value differs from the filter value.</summary>
        NotEqual,
    }
}
