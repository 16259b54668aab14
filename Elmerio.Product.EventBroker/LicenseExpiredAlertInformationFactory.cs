/*
 * Produces an error-level alert under the constant name LicenseExpiredAlert with no extended
 * attribute values, so no constructor arguments are needed.
 */
namespace Elmerio.Product.EventBroker
{
    public class LicenseExpiredAlertInformationFactory : IAlertInformationFactory
    {
        #region Public Properties

        public const string Name = "LicenseExpiredAlert";
        #endregion

        #region Public Methods and Operators

        public AlertInformation CreateAgentInformation()
        {
            var lcInformation = new AlertInformation(Name, AlertLevel.Error);

            return lcInformation;
        }

        #endregion
    }
}
