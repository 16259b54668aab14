/*
 * Serialises a Google Calendar AclRule into an ACL XElement, writing each rule field as an
 * attribute. AclRuleFromXElementFactory reads these attributes back.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Calendar.v3.Data;
using Google.GData.Apps;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class AclRuleToXElementAdapter : IValueAdapter<XElement, AclRule>
    {
        public XElement Transform(AclRule sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            var result = new XElement(CommunicatorConstants.AclElementName);
            result.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
            result.AddCheckAttribute(CommunicatorConstants.IdAttributeName, sourceValue.Id);
            result.AddCheckAttribute(CommunicatorConstants.KindAttributeName, sourceValue.Kind);
            result.AddCheckAttribute(CommunicatorConstants.RoleAttributeName, sourceValue.Role);

            // A rule without a scope gets no scope attributes. The factory then leaves Scope null,
            // so null survives the round trip instead of becoming an empty ScopeData.
            if (sourceValue.Scope != null)
            {
                result.AddCheckAttribute(CommunicatorConstants.ScopeTypeAttributeName, sourceValue.Scope.Type);
                result.AddCheckAttribute(CommunicatorConstants.ScopeValueAttributeName, sourceValue.Scope.Value);
            }

            return result;
        }
    }
}
