/*
 * Builds a Google directory UserEmail from an XML element's attributes, each read by a helper that
 * hands the value to a setter lambda, then settles the primary flag. A constructor switch decides
 * whether primary addresses are dropped by returning null.
 */
namespace Elmerio.Product.IdentityBroker
{
  using System;
  using System.Xml.Linq;

  using ZenmeDor;
  using Google.Apis.Admin.Directory.directory_v1.Data;

  public class UserEmailFromXElementFactory : IPlugInFactory<UserEmail, XElement>
  {
    public UserEmailFromXElementFactory(bool removePrimaryEmail)
    {
      _RemovePrimaryEmail = removePrimaryEmail;
    }

    private readonly bool _RemovePrimaryEmail;

    public UserEmail CreateComponent(XElement factoryInformation)
    {
      if(factoryInformation == null) throw new ArgumentNullException("factoryInformation");

      UserEmail email = new UserEmail();

      factoryInformation.SetBusinessStringValue(CommunicatorConstants.AddressAttributeName, value => email.Address = value);
      factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomTypeAttributeName, value => email.CustomType = value);
      factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, value => email.ETag = value);
      factoryInformation.SetBusinessStringValue(CommunicatorConstants.TypeAttributeName, value => email.Type = value);
      factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, value => email.Primary = value);

      // Only a Primary that is present and true reaches the inner branch, and with removal
      // switched on the caller gets null instead of an email.
      if(email.Primary.HasValue && email.Primary.Value)
      {
        if (_RemovePrimaryEmail)
        {
          return null;
        }
      }
      else
      {
        // An absent or false Primary becomes an explicit false, so a returned email never carries
        // a null flag.
        email.Primary = false;
      }

      return email;
    }
  }
}
