/*
 * A static registry mapping provisioning factory names to controller names. Lookups for
 * unregistered types fall back to DefaultProvisioning.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
    public static class ProvisioningControllers
    {
        public static readonly IDictionary<string, string> Items = new Dictionary<string, string>();

        public static void Register(string factoryName, Type controllerType)
        {
            // Dictionary.Add throws on a duplicate key, so each factory name can be registered
            // only once.
            Items.Add(factoryName, ControllerExtensions.GetControllerName(controllerType));
        }

        public static string GetProvisioningController(this string provisionType)
        {
            string controllerName;
            return Items.TryGetValue(provisionType, out controllerName) ? controllerName : "DefaultProvisioning";
        }
    }
}
