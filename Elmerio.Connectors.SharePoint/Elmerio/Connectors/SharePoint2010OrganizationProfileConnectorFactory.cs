using System;
using System.Xml.Linq;
using Elmerio.Communicators;
using Elmerio.Extensions;
using ZenmeDor;
using Elmerio.Repository;

namespace Elmerio.Connectors {


    /// <summary>
    /// The connector factory for MOSS organization profile connectors working with SharePoint 2010.
    /// </summary>
    public class SharePoint2010OrganizationProfileConnectorFactory : SharePoint2010ConnectorFactoryBase
    {

        private const string ParentProfileReferenceFieldNameAttributeName = "parentProfileReferenceFieldName";
        private const string DefaultParentProfileReferenceFieldName = "IdMParentProfileReference";
        private const string OrganizationCodeFieldNameAttributeName = "organizationCodeFieldName";
        private const string DefaultOrganizationCodeFieldName = "IdMProfileReference";


        /// <summary>
        /// Creates an instance of <see cref="SharePoint2010OrganizationProfileConnector"/> that is capable of interacting with MOSS server to read and write organization profiles.
        /// </summary>
        /// <param name="communicatorElement">The configuration element for the communicator</param>
        /// <param name="communicatorInformation">The place we can find the <see cref="IGenericWCFCredentialsCommunicatorInformation"/></param>
        /// <param name="connectorId">The unique id of the <see cref="IConnector"/></param>
        /// <param name="schema">The connector <see cref="IEntitySchema"/></param>
        /// <param name="name">The unified name of the connector</param>
        /// <param name="connectorGroup">The connector group this <see cref="IConnector"/> is loaded inside</param>
        /// <param name="contextFactory">The <see cref="IConnectorEntityPartitionContextFactory"/></param>
        /// <param name="pageSize">The size of the page when querying sharepoint</param>
        /// <param name="maxItemsInObjectGraph">The maximum number of items in the object graph</param>
        /// <param name="replaceWideAmpersands">Defines whether wide ampersands should be replaced with standard ampersands when updating users</param>
        /// <returns>A new instance of an <see cref="IMultiKeyedConnector"/> that uses the factory's other elements.</returns>
        protected override IMultiKeyedConnector CreateConnector(XElement communicatorElement, IGenericWCFCredentialsCommunicatorInformation communicatorInformation, Guid connectorId, IEntitySchema schema, string name, IConnectorGroup connectorGroup, IConnectorEntityPartitionContextFactory contextFactory, int pageSize, int maxItemsInObjectGraph, bool replaceWideAmpersands) {
            // Both field names fall back to fixed defaults. A configuration needs these attributes
            // only when the profile fields use different names.
            string parentProfileReferenceFieldName = communicatorElement.AttributeValue(ParentProfileReferenceFieldNameAttributeName, DefaultParentProfileReferenceFieldName);
            string organizationCodeFieldName = communicatorElement.AttributeValue(OrganizationCodeFieldNameAttributeName, DefaultOrganizationCodeFieldName);

            // The connector is returned as a new instance each time, and the shared settings
            // parsed by the base class are passed through unchanged.
            return new SharePoint2010OrganizationProfileConnector(connectorId, schema, name, connectorGroup, contextFactory, communicatorInformation, pageSize, maxItemsInObjectGraph, replaceWideAmpersands, parentProfileReferenceFieldName, organizationCodeFieldName);
        }
    }
}
