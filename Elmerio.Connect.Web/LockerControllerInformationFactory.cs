/*
 * Builds the plug-in registration that puts LockerController into the studio under the "Lockers"
 * attribute name. LockersIndex is its display action, and the navigation text comes from
 * LockerSiteMapResources.
 */
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
	[ElmerioExtensibilityControllerInformation("Lockers")]
	public class LockerControllerInformationFactory
		: IElmerioStudioExtensibilityInformationPlugInFactory
	{
        /// <summary>
        /// factoryInformation is not read, so each call returns a new registration with identical
        /// values.
        /// </summary>
        public IPlugInControllerInformation CreateComponent(IElmerioStudioExtensibilityInformationPlugInInformation factoryInformation)
        {
            return

                new PlugInControllerInformation
                (
                    controllerType: typeof(LockerController),
                    displayActionName: "LockersIndex",
                    linkName: LockerSiteMapResources.NavigationLinkTitle,
                    linkDescription: LockerSiteMapResources.NavigationLinkDescription
                );
        }
    }
}
