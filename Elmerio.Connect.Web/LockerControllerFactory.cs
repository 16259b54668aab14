/*
 * Sets up the lockers extensibility area and returns a new LockerController. CreateComponent
 * registers the PowerShell provisioning controller and requires the site map provider to be an
 * IdentityBrokerSiteMapProvider. It then loads plug-in factories from the bin folder, creates
 * information controllers, and creates and initializes plus controllers, registering their
 * assemblies with the application part registry and the site map. Last, it adds an adapter details
 * provider that renders locker priorities for an adapter, using GetPriorities to label partition
 * ids. All registrations go to shared registries reached through static members.
 */
using BoC.Web.Mvc.PrecompiledViews;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using ZenmeDor;
using ZenmeDor.Web;
using ElmerioConfigurationException = ZenmeDor.Web.ElmerioConfigurationException;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Creates elmerio controllers once initialized
    /// </summary>
    [ElmerioExtensibilityController("Lockers")]
    public class LockerControllerFactory : IElmerioStudioExtensibilityPlugInFactory
    {
        public ElmerioController CreateComponent(IElmerioStudioExtensibilityPlugInInformation factoryInformation)
        {
            // Plug-in assemblies are searched for in the bin folder under the application base
            // directory.
            var identityPluginFolderPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");

            ProvisioningControllers.Register("Elmerio.Plus.Provisioning.Task.PowerShell", typeof(PowerShellProvisioningController));


            // get parent site map
            var siteMap = System.Web.SiteMap.Provider as IdentityBrokerSiteMapProvider;
            // The check runs before any plug-in is loaded because the loop below calls
            // InitializeForAssembly on this provider; a wrong or absent provider is reported by
            // its type name or the null text.
            if (siteMap == null)
            {
                var providerNameString = (System.Web.SiteMap.Provider == null) ? PlusResources.NullString : System.Web.SiteMap.Provider.GetType().ToString();
                throw new ElmerioConfigurationException(string.Format(PlusResources.WrongSiteMapProviderTemplate, providerNameString));
            }

            // create plus custom controllers
            var customControllerFactory = new ExtensibilityPlugInDictionary<IPlusExtensibilityPlugInFactory, ExtensiblePlusControllerBase, IElmerioStudioExtensibilityPlugInInformation, PlusExtensibilityControllerAttribute>
                (identityPluginFolderPath, ElmerioIdentityBrokerBranding.Instance);

            var customInformationControllerFactory = new ExtensibilityPlugInDictionary<IElmerioStudioExtensibilityInformationPlugInFactory, IPlugInControllerInformation, IElmerioStudioExtensibilityInformationPlugInInformation, ElmerioExtensibilityControllerInformationAttribute>
                (identityPluginFolderPath, ElmerioIdentityBrokerBranding.Instance);

            var factories = new Dictionary<string, IPlugInControllerInformation>();
            var fakeInfo = new ElmerioStudioExtensibilityInformationPlugInInformation();
            // Each information factory is created with a newly constructed information object;
            // factories.Add throws ArgumentException if two factories share a key.
            foreach (var factory in customInformationControllerFactory)
            {
                var controller = factory.Value.CreateComponent(fakeInfo);
                factories.Add(factory.Key, controller);
            }
            var pluginInfo = new ElmerioStudioExtensibilityPlugInInformation();
            foreach (var factory in customControllerFactory)
            {
                var controller = factory.Value.CreateComponent(pluginInfo);
                controller.Branding = ElmerioIdentityBrokerBranding.Instance;
                controller.Initialize();
                var controllerType = controller.GetType();
                var name = factory.Key;
                // Only controllers deriving from ExtensibleProvisionController are registered as
                // provisioning controllers, under their factory key; every controller's assembly
                // is still registered for precompiled views and site map nodes.
                if (controller is ExtensibleProvisionController)
                    ProvisioningControllers.Register(name, controllerType);
                var pluginAssembly = controllerType.Assembly;

                ApplicationPartRegistry.Register(pluginAssembly);
                siteMap.InitializeForAssembly(pluginAssembly);
            }
            AdapterDetailsProvider.Instance.AddProvider(10, (html, info) =>
            {
                // The provider blocks on each asynchronous client call through Result, reading the
                // adapter's partition priorities and the names of all lockers and adapters.
                var priority = PlusControllerBase.LinkClient.GetPartitionPriorityAsync(info.AdapterId).Result;
                var partitions = 
                    PlusControllerBase.LockerClient.GetLockerConfigurationsAsync().Result.Select(item => new KeyValuePair<Guid, string>(item.Key, item.DisplayName))
                    .Concat(PlusControllerBase.AdapterClient.GetAllAdaptersAsync().Result.Select(item => new KeyValuePair<Guid, string>(item.AdapterId, item.AdapterName)))
                    .ToDictionary(item => item.Key);

                return html.Partial("~/Areas/Extensibility/Views/Locker/LockerPriority.cshtml", new PriorityViewInformation
                {
                    IsLocker = false,
                    PartitionId = info.AdapterId,
                    Fields = priority.FieldPriorities.Select(field => field.Field),
                    Priorities = GetPriorities(priority, partitions, (field) => field.Priorities),
                    UnsetPriorities = GetPriorities(priority, partitions, (field) => field.UnsetPriorities)
                }); 
            });
            ElmerioController result = new LockerController();
            return result;
        }


        /// <summary>
        /// Builds, for each priority field, the ordered list of partition id-name pairs chosen by
        /// getGuids; an id absent from partitions keeps its id and gets the missing partition text.
        /// For example, ids [A, B] with only A known as L1 give [(A, L1), (B, missing text)].
        /// </summary>
        Dictionary<AdapterEntityValueCollectionKey, IEnumerable<KeyValuePair<Guid, string>>> GetPriorities(PriorityRemotingInformation priority,
            IDictionary<Guid, KeyValuePair<Guid, string>> partitions,
            Func<IPriorityFieldInformation, IEnumerable<Guid>> getGuids)
        {
            return priority.FieldPriorities.ToDictionary(field => field.Field, field => getGuids(field).Select(
                partitionId => partitions.ContainsKey(partitionId) ? partitions[partitionId] : new KeyValuePair<Guid, string>(partitionId, LockerResources.MissingPartitionText)));
        }


    }
}
