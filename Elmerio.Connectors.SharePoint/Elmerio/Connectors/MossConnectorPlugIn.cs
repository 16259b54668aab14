using System;
using ZenmeDor;

namespace Elmerio.Connectors {

    /// <summary>
    /// The plug in to install MOSS connector configuration and plug in services in the Elmerio Engine.
    /// </summary>
    /// <remarks>
    /// MOSS connectors are used to read and write user profiles to MOSS.
    /// </remarks>
    public class MossConnectorPlugIn : IElmerioEnginePlugIn {

        /// <summary>
        /// These names are the keys under which configuration selects a factory, so renaming one
        /// breaks any configuration that already refers to it.
        /// </summary>
        private const string MossConnectorFactoryName = "Elmerio.Connectors.SharePoint.UserProfile";
        private const string MossListConnectorFactoryName = "Elmerio.Connectors.SharePoint.List";
        private const string SharePoint2010UserProfileFactoryName = "Elmerio.Connectors.SharePoint2010.User";
        private const string SharePoint2010OrganisationProfileFactoryName = "Elmerio.Connectors.SharePoint2010.Organization";
        private const string WssConnectorFactoryName = "Elmerio.Connectors.SharePoint.WSS";

        /// <summary>
        /// Creates instance of the MOSS connector factory and registers it in the <paramref name="connectorEngine"/> provided.
        /// </summary>
        /// <param name="connectorEngine">The <see cref="IConnectorEngine"/> that is being initialized.</param>
        public MossConnectorPlugIn(IConnectorEngine connectorEngine) {

            if (connectorEngine == null) {
                throw new ArgumentNullException("connectorEngine");
            }

            // All five factories are registered in the constructor, before Initialize or Start
            // runs. This means they are available as soon as the plug-in is constructed. Each name
            // must be distinct within the engine.
            connectorEngine.AddConnectorFactory(MossConnectorFactoryName, new MossUserProfileConnectorFactory());

            connectorEngine.AddConnectorFactory(MossListConnectorFactoryName, new MossListConnectorFactory());

            connectorEngine.AddConnectorFactory(WssConnectorFactoryName, new WSS3ConnectorFactory());

            connectorEngine.AddConnectorFactory(SharePoint2010UserProfileFactoryName, new SharePoint2010UserProfileConnectorFactory());

            connectorEngine.AddConnectorFactory(SharePoint2010OrganisationProfileFactoryName, new SharePoint2010OrganizationProfileConnectorFactory());
        }

        /// <summary>
        /// Initialize run-time services of MOSS profile connector plug-in..
        /// </summary>
        public void Initialize() { }

        /// <summary>
        /// Starts run-time services of MOSS connector plug-in.
        /// </summary>
        public void Start() { }

        /// <summary>
        /// Stops run-time services of MOSS connector plug-in.
        /// </summary>
        public void Stop() { }

        /// <summary>
        /// Disposes of the underlying services of the MOSS profile connector plug-in.
        /// </summary>
        public void Dispose() { }

    }

}
