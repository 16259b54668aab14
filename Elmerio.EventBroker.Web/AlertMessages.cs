/*
 * Renders alert records as HTML fragments for a page. ShowMessage looks up a renderer by the
 * alert's name in a static table. Each renderer reads values from the alert's extended attributes,
 * builds links with the UrlHelper and fills a resource template with string.Format. An alert whose
 * name has no entry renders as an empty string. The table is built once when the type is
 * initialised and is only read after that, so every request shares it.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public static class AlertMessages
    {
        #region Fields

        /// <summary>
        /// Maps alert names to renderers. Keys use the default case-sensitive string comparison, so
        /// a name must match exactly: for example "licenseTrialAlert" finds nothing.
        /// </summary>
        private static readonly IDictionary<string, System.Func<HtmlHelper, UrlHelper, AlertInformation, IHtmlString>> Messages =
            new Dictionary<string, System.Func<HtmlHelper, UrlHelper, AlertInformation, IHtmlString>>
            {
                {FIMAgentAlertInformationFactory.Name, NoFIMAgent},
                {"LicenseTrialAlert", LicenseTrial},
                {"LicenseExpiredAlert", LicenseExpired},
                {"OperationListCompletionAlert", OperationListFailed},
                {"AgentTestConnectionAlert", AgentTestConnection}
            };

        #endregion Fields

        #region Methods

        public static IHtmlString ShowMessage(HtmlHelper htmlHelper, UrlHelper urlHelper,
                                              AlertInformation alertInformation)
        {
            System.Func<HtmlHelper, UrlHelper, AlertInformation, IHtmlString> htmlCreator;
            // TryGetValue picks the renderer. A missing name gives an empty HtmlString rather than
            // an error, while a null Name makes the Dictionary lookup throw ArgumentNullException.
            return Messages.TryGetValue(alertInformation.Name, out htmlCreator)
                       ? htmlCreator(htmlHelper, urlHelper, alertInformation)
                       : new HtmlString(string.Empty);
        }

        private static IHtmlString OperationListFailed(HtmlHelper htmlHelper, UrlHelper urlHelper, AlertInformation alertInformation)
        {
            var operationListId = alertInformation.ExtendedAttributes.Element(OperationListChangeAlertInformationFactory.OperationListIdElement)
                                                 .AttributeValue(AlertValues.ExtendedAttributeValueAttributeName);

            var operationListName = alertInformation.ExtendedAttributes.Element(OperationListChangeAlertInformationFactory.OperationListNameElement)
                                                   .AttributeValue(AlertValues.ExtendedAttributeValueAttributeName);

            // The id read from the extended attributes becomes the id route value of a link to the
            // list's execution details.
            var operationListAction = urlHelper.Action("OperationListExecutionDetails", "Operation",
                                                       new {id = operationListId});

            // HtmlString output is written to the page without further encoding, so the list name
            // is HTML-encoded here. The template gets the encoded name as argument 0 and the link
            // as argument 1.
            return new HtmlString(string.Format(AlertResources.OperationListFailedMessageTemplate, HttpUtility.HtmlEncode(operationListName), operationListAction));
        }

        private static IHtmlString NoFIMAgent(HtmlHelper htmlHelper, UrlHelper urlHelper, AlertInformation alertInformation)
        {
            // Links to agent creation with a fixed agent type identifier as the id. The alert
            // itself supplies no values to this message.
            var createAgentAction = urlHelper.Action("Create", "Agents", new {id = "Elmerio.EventBroker.Agent.FIM"});
            return new HtmlString(string.Format(AlertResources.NoFIMAgentMessageTemplate, createAgentAction));
        }

        private static IHtmlString LicenseTrial(HtmlHelper htmlHelper, UrlHelper urlHelper, AlertInformation alertInformation)
        {
            var remainingDaysElement = alertInformation.ExtendedAttributes.Element(LicenseTrialAlertInformationFactory.RemainingDaysInTrialElementName);

            // Read as an integer so the template shows a number: 12 remaining days formats as
            // "12". Argument 1 is the link to the About page.
            var remainingDays = remainingDaysElement.AttributeIntegerValue(AlertValues.ExtendedAttributeValueAttributeName);
            var aboutAction = urlHelper.Action("Index", "About");

            IHtmlString message = new HtmlString(string.Format(AlertResources.LicenseTrialMessageTemplate, remainingDays,
                                                                aboutAction));
            return message;
        }

        private static IHtmlString LicenseExpired(HtmlHelper htmlHelper, UrlHelper urlHelper, AlertInformation alertInformation)
        {
            var aboutAction = urlHelper.Action("Index", "About");

            return new HtmlString(string.Format(AlertResources.LicenseExpiredMessageTemplate, aboutAction));
        }

        private static IHtmlString AgentTestConnection(HtmlHelper htmlHelper, UrlHelper urlHelper, AlertInformation alertInformation)
        {
            var agentIdElement = alertInformation.ExtendedAttributes.Element(AgentTestConnectionAlertInformationFactory.AgentIdElementName);
            // Parsed as a Guid because it serves only as the id route value of the agent's Edit
            // link.
            var agentId = agentIdElement.AttributeGuidValue(AlertValues.ExtendedAttributeValueAttributeName);

            var agentNameElement = alertInformation.ExtendedAttributes.Element(AgentTestConnectionAlertInformationFactory.AgentNameElementName);
            var agentName = agentNameElement.AttributeValue(AlertValues.ExtendedAttributeValueAttributeName);

            var messageElement = alertInformation.ExtendedAttributes.Element(AgentTestConnectionAlertInformationFactory.MessageElementName);
            var message = messageElement.AttributeValue(AlertValues.ExtendedAttributeValueAttributeName);

            var agentEditAction = urlHelper.Action("Edit", "Agents", new {id = agentId});

            // Agent name and message text are encoded before insertion because the result is
            // emitted as raw HTML. The arguments are the link as 0, the name as 1 and the message
            // as 2.
            return new HtmlString(string.Format(AlertResources.AgentTestConnectionMessageTemplate, agentEditAction, HttpUtility.HtmlEncode(agentName), HttpUtility.HtmlEncode(message)));
        }

        #endregion Methods
    }
}
