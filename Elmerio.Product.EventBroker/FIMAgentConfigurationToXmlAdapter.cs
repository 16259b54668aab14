/*
 * Writes a FIMAgentConfiguration as an Extended element wrapping a FIMAgent element whose
 * attributes mirror the names the FIM factory reads. Success statuses fall back to a built-in list
 * and are joined with the shared separator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentConfigurationToXmlAdapter : FIMAgentAttributeBase, IValueAdapter<XElement, FIMAgentConfiguration>
    {
        /// <summary>
        /// Used when the configuration has no statuses of its own; these ten names then end up in
        /// the successStatus attribute.
        /// </summary>
        private readonly IEnumerable<string> DefaultSuccessStatuses = new[] { "success", "in-progress", "completed-no-objects", "completed-warnings", "completed-sync-errors", "completed-discovery-errors", "completed-export-errors", "completed-transient-objects", "stopped-object-limit", "no-start-ma-already-running" };

        public XElement Transform(FIMAgentConfiguration sourceValue)
        {
            // Both a null and an empty sequence select the defaults; Count() enumerates the
            // sequence when it is not a collection.
            var successStatuses = ((sourceValue.SuccessStatuses != null) && (sourceValue.SuccessStatuses.Count() > 0)) ? sourceValue.SuccessStatuses : DefaultSuccessStatuses;

            return new XElement
            (
                ExtendedConfigurationXmlElementName,
                new XElement
                (
                    FIMAgentRootElementName,
                    new XAttribute(ServerNameAttributeName, sourceValue.ServerName),
                    new XAttribute(UserNameAttributeName, sourceValue.UserName),
                    new XAttribute(PasswordAttributeName, sourceValue.Password.WorkerEncryptString()),
                    new XAttribute(ConnectionStringElementName, sourceValue.ConnectionString),
                    new XAttribute(UseStandardViewAttributeName, sourceValue.UseStandardView),
                    new XAttribute(SuccessStatusAttributeName, string.Join(SuccessStatusSeparator, successStatuses)),
                    new XAttribute(IsLocalInstanceAttributeName, sourceValue.IsLocalInstance)
                )
            );
        }
    }
}
