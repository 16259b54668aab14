namespace Elmerio.Connect.Web
{
	/// <summary>
	/// Registers the locker controller as a studio extension, with the locker index action as its
	/// site map entry.
	/// </summary>
	[ElmerioExtensibilityControllerInformation("Lockers")]
	public class LockerControllerInformationFactory
		: IElmerioStudioExtensibilityInformationPlugInFactory
	{
        public IPlugInControllerInformation CreateComponent(IElmerioStudioExtensibilityInformationPlugInInformation factoryInformation)
        {
            // allowAccessWithoutMembership lets users reach the locker index without a membership
            // check.
            return

                new PlugInControllerInformation
                (
                    controllerType: typeof(LockerController),
                    controllerActionMethodName: "LockersIndex",
                    siteMapTitleResourceName: LockerSiteMapResources.NavigationLinkTitle,
                    siteMapDescriptionResourceName: LockerSiteMapResources.NavigationLinkDescription,
                    allowAccessWithoutMembership: true
                );
        }
    }
}
