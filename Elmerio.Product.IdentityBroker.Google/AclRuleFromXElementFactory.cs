/*
 * Rebuilds a Google Calendar AclRule from the attributes of an XElement. It reads the same
 * attribute names that AclRuleToXElementAdapter writes, so the two classes form a round trip.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Calendar.v3.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class AclRuleFromXElementFactory : IPlugInFactory<AclRule, XElement>
    {
        public AclRule CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            var result = new AclRule();
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, value => result.ETag = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.IdAttributeName, value => result.Id = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.KindAttributeName, value => result.Kind = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RoleAttributeName, value => result.Role = value);
            // The `??` creates ScopeData the first time either scope setter runs and reuses it for
            // the second. Type and Value therefore land on one object. If neither setter runs,
            // Scope stays null.
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ScopeTypeAttributeName, value => (result.Scope ?? (result.Scope = new AclRule.ScopeData())).Type = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ScopeValueAttributeName, value => (result.Scope ?? (result.Scope = new AclRule.ScopeData())).Value = value);

            return result;
        }
    }
}
