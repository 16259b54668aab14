namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Creates an alert.</summary>
    public interface IAlertInformationFactory
    {
        /// <summary>Creates the alert.</summary>
        AlertInformation CreateAlertInformation();
    }
}
