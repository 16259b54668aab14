namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>extensibleMatch [9]; matching rules are not supported, so nothing matches.</summary>
    public class ExtensibleMatchFilter : FilterBase
    {
        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return false;
        }
    }
}
