namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.ObjectModel;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: a priority selection by the values of one field.
    /// </summary>
    public class PriorityInformation
    {
        /// <summary>Gets or sets a value indicating whether the values are in priority order.</summary>
        public bool OrderedPriority { get; set; }

        /// <summary>Gets or sets the field whose values give the priority.</summary>
        public GroupedNameValueCollectionKey PriorityKey { get; set; }

        /// <summary>Gets or sets the values, highest priority first.</summary>
        public ObservableCollection<string> Values { get; set; }

        /// <summary>Gets or sets a value indicating whether entities without a listed value are left out.</summary>
        public bool ExcludeNonPriorityItems { get; set; }
    }
}
