namespace ZenmeDor.StoredValues
{
    /// <summary>
    /// The stored values engine: keeps state such as change tokens between runs.
    /// </summary>
    public interface IStoredValuesEngine
    {
        /// <summary>A unit of work over the stored values.</summary>
        IStoredValuesContext CreateComponent();
    }
}
