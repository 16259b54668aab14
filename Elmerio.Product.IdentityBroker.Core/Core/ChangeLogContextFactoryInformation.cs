namespace Elmerio.Product.IdentityBroker
{
    /// <summary>What a change log context is made from.</summary>
    public class ChangeLogContextFactoryInformation
    {
        /// <summary>The one instance.</summary>
        public static readonly ChangeLogContextFactoryInformation Instance = new ChangeLogContextFactoryInformation();
    }
}
