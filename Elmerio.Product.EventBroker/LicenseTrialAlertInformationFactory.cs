/*
 * Produces an information-level alert that reports how many trial days remain, read from a license
 * summary supplied at construction.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;

    public class LicenseTrialAlertInformationFactory : IAlertInformationFactory
    {
        #region Data Members
        public static readonly XName RemainingDaysInTrialElementName = "RemainingDaysInTrial";

        public const string Name = "LicenseTrialAlert";

        private readonly EventBrokerLicenseSummary _LicenseSummary;
        #endregion Data Members

        #region Constructors and Destructors

        /// <summary>
        /// A null summary is rejected here so that CreateAgentInformation can read DaysRemaining
        /// without checking for null.
        /// </summary>
        public LicenseTrialAlertInformationFactory(EventBrokerLicenseSummary licenseSummary)
        {
            if (licenseSummary == null)
            {
                throw new ArgumentNullException("licenseSummary");
            }

            _LicenseSummary = licenseSummary;
        }

        #endregion

        #region Public Methods and Operators

        public AlertInformation CreateAgentInformation()
        {
            // DaysRemaining is read on each call rather than copied in the constructor, so each
            // alert reflects the summary's value at the time of the call, written as the single
            // RemainingDaysInTrial child.
            var values = new XElement(AlertValues.ExtendedAttributesElementName, new XElement(RemainingDaysInTrialElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _LicenseSummary.DaysRemaining)));

            var lcInformation = new AlertInformation(Name, AlertLevel.Information, values);

            return lcInformation;
        }

        #endregion

    }
}
