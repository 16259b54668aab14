/*
 * Turns a UserExternalId into an XML element named by ExternalIdElementName, writing the
 * attributes the external id factory reads. An id whose value and custom type are both empty
 * strings produces null instead of an element.
 */
namespace Elmerio.Product.IdentityBroker
{
  using System.Xml.Linq;
  using ZenmeDor;
  using System;
  using Google.Apis.Admin.Directory.directory_v1.Data;

  /// <summary>Adapts from <see cref="UserExternalId" /> values to a mark-up formatted "ExternalIdElementName" <see cref="XElement" /></summary>
  public class UserExternalIdToXElementAdapter : IValueAdapter<XElement, UserExternalId>
  {
    public XElement Transform(UserExternalId sourceValue)
    {
      if(sourceValue == null) throw new ArgumentNullException("sourceValue");
      // Only exact empty strings match, so a null Value with an empty CustomType, for example,
      // still builds an element with the remaining attributes.
      if (sourceValue.Value == string.Empty && sourceValue.CustomType == string.Empty) return null;

      XElement returnValue = new XElement(CommunicatorConstants.ExternalIdElementName);

      returnValue.AddCheckAttribute(CommunicatorConstants.CustomTypeAttributeName, sourceValue.CustomType);
      returnValue.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
      returnValue.AddCheckAttribute(CommunicatorConstants.TypeAttributeName, sourceValue.Type);
      returnValue.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);

      return returnValue;
    }
  }
}
