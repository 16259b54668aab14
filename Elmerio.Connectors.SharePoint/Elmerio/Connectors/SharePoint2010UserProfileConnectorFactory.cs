/*
 * Builds a SharePoint 2010 user profile connector from a communicator's XML configuration element.
 * The element supplies the enforceSidHistory flag, and the remaining settings arrive as parameters
 * from the base factory.
 */
using System;
using System.Xml.Linq;
using Elmerio.Extensions;
using ZenmeDor;
using Elmerio.Repository;

namespace Elmerio.Connectors
{
    public class SharePoint2010UserProfileConnectorFactory : SharePoint2010ConnectorFactoryBase
    {
        /// <summary>
        /// Held as a static XName so that the string is converted to an XName once rather than on
        /// each call.
        /// </summary>
        private static readonly XName EnforceSidHistoryAttributeName = "enforceSidHistory";

        protected override IMultiKeyedConnector CreateConnector(XElement communicatorElement, IGenericWCFCredentialsCommunicatorInformation communicatorInformation,
                                                        Guid connectorId, IEntitySchema schema, string name, IConnectorGroup connectorGroup, IConnectorEntityPartitionContextFactory contextFactory, 
														int pageSize, int maxItemsInObjectGraph, bool replaceWideAmpersands)
        {
            var enforceSidHistory = communicatorElement.AttributeBooleanValue(EnforceSidHistoryAttributeName, true);

			// enforceSidHistory is passed between contextFactory and pageSize, unlike this
			// method's parameter order, so keep the constructor's positional order when adding
			// arguments.
			return new SharePoint2010UserProfileConnector(communicatorInformation, connectorId, schema, name, connectorGroup, contextFactory, enforceSidHistory, pageSize, maxItemsInObjectGraph, replaceWideAmpersands);
        }
    }
}
