/*
 * Builds a Google directory UserExternalId from an XML element's custom type, etag, type and value
 * attributes, each passed to a setter lambda through a helper. Unlike the email factory it does no
 * filtering, so it never returns null.
 */
namespace Elmerio.Product.IdentityBroker
{
  using System;
  using System.Xml.Linq;

  using ZenmeDor;
  using Google.Apis.Admin.Directory.directory_v1.Data;

  public class UserExternalIdFromXElementFactory : IPlugInFactory<UserExternalId, XElement>
  {

    public UserExternalId CreateComponent(XElement factoryInformation)
    {
      // A null element is rejected here rather than producing an empty external id.
      if(factoryInformation == null) throw new ArgumentNullException("factoryInformation");

      UserExternalId externalId = new UserExternalId();

      factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomTypeAttributeName, value => externalId.CustomType = value);
      factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, value => externalId.ETag = value);
      factoryInformation.SetBusinessStringValue(CommunicatorConstants.TypeAttributeName, value => externalId.Type = value);
      factoryInformation.SetBusinessStringValue(CommunicatorConstants.ValueAttributeName, value => externalId.Value = value);

      return externalId;
    }
  }
}
