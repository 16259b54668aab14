/*
 * Produces an information-level alert under the name held in Name, with no extended attribute
 * values, and instances keep no state of their own.
 */
namespace Elmerio.Product.EventBroker
{
    public class FIMAgentAlertInformationFactory : IAlertInformationFactory
    {
        #region Public Methods and Operators

        public AlertInformation CreateAgentInformation()
        {
            var lcInformation = new AlertInformation(Name, AlertLevel.Information);

            return lcInformation;
        }

        #endregion

        #region Export Properties

        public static string Name = "FIMAgentAlert";

        #endregion
    }
}
