namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract: which related entity a join transformation chooses.
    /// </summary>
    public class SelectionApiInformation
    {
        /// <summary>Gets or sets the selection type (its factory name).</summary>
        public string SelectionType { get; set; }

        /// <summary>Gets or sets the date selection.</summary>
        public DateRelationalInformation DateSelection { get; set; }

        /// <summary>Gets or sets the priority selection.</summary>
        public PriorityInformation PrioritySelection { get; set; }
    }
}
