using System.Xml.Linq;
using Google.GData.Contacts;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Builds a contacts external id from the neutral ExternalId element written by
    /// ContactExternalIdToXElementAdapter.
    /// </summary>
    public class ContactExternalIdFromXElementFactory : IPlugInFactory<ExternalId, XElement>
    {
        /// <summary>
        /// Creates a new Google API External Identifier from the specified communicator-naive XML representation.
        /// </summary>
        /// <param name="factoryInformation">The communicator-naive representation of the user external identifier.</param>
        /// <returns>A new Google API External Identifier containing the information from the XML representation.</returns>
        public ExternalId CreateComponent(XElement factoryInformation)
        {
            // A null element is not checked here and fails on the first attribute read.
            ExternalId externalId = new ExternalId();

            // Missing attributes leave the matching property unset.
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => externalId.Label = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RelationAttributeName, (value) => externalId.Relation = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ValueAttributeName, (value) => externalId.Value = value);
         
            return externalId;
        }
    }
}
