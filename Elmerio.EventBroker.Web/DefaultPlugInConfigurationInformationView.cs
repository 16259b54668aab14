/*
 * Extends the standard plug-in configuration view with one string of extended configuration.
 */
namespace Elmerio.EventBroker.Web
{
    public class DefaultPlugInConfigurationInformationView : StandardPlugInConfigurationInformationViewBase
    {
        public string ExtendedConfiguration { get; set; }
    }
}
