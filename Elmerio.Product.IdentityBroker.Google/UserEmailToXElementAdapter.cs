/*
 * Turns a UserEmail into an XML element named by EmailElementName, writing the same attributes the
 * email factory reads, with the same removal switch. It returns null for an email whose address
 * and custom type are both empty, and for a primary email when removal is on.
 */
namespace Elmerio.Product.IdentityBroker
{
  using System.Xml.Linq;
  using ZenmeDor;
  using System;
  using Google.Apis.Admin.Directory.directory_v1.Data;

  /// <summary>Adapts from <see cref="UserEmail" /> values to a mark-up formatted "EmailElementName" <see cref="XElement" /></summary>
  public class UserEmailToXElementAdapter : IValueAdapter<XElement, UserEmail>
  {

    public UserEmailToXElementAdapter(bool removePrimaryEmail)
    {
      _RemovePrimaryEmail = removePrimaryEmail;
    }
    private readonly bool _RemovePrimaryEmail;
    public XElement Transform(UserEmail sourceValue)
    {
      if(sourceValue == null) throw new ArgumentNullException("sourceValue");
      // Both fields must equal the empty string exactly, so a null Address with an empty
      // CustomType, for example, still produces an element.
      if (sourceValue.Address == string.Empty && sourceValue.CustomType == string.Empty) return null;

      XElement returnValue = new XElement(CommunicatorConstants.EmailElementName);

      returnValue.AddCheckAttribute(CommunicatorConstants.AddressAttributeName, sourceValue.Address);
      returnValue.AddCheckAttribute(CommunicatorConstants.CustomTypeAttributeName, sourceValue.CustomType);
      returnValue.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
      returnValue.AddCheckAttribute(CommunicatorConstants.TypeAttributeName, sourceValue.Type);

      // With removal on, the Primary attribute is never written: a primary email yields null, and
      // a non-primary one is emitted without the flag.
      if (!_RemovePrimaryEmail)
      {
        returnValue.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
      }
      else if(sourceValue.Primary.HasValue && sourceValue.Primary.Value)
      {
        return null;
      }

      return returnValue;
    }
  }
}
