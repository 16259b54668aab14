namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The counts of a reflection.</summary>
    public interface IReflectChangesReport
    {
        /// <summary>The number of changes made.</summary>
        int ChangesSum { get; }
    }
}
