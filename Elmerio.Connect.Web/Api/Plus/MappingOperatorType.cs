namespace Elmerio.Product.Plus
{
    /// <summary>
    /// How a mapping treats its target value.
    /// </summary>
    public enum MappingOperatorType
    {
        /// <summary>The target value is replaced.</summary>
        Modify,
    }
}
