namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract: which related entities a relational transformation considers.
    /// </summary>
    public class WindowApiInformation
    {
        /// <summary>Gets or sets the window type (its factory name).</summary>
        public string WindowType { get; set; }

        /// <summary>Gets or sets the date window.</summary>
        public DateRelationalInformation DateWindow { get; set; }
    }
}
