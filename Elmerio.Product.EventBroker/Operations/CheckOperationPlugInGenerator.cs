using System;
using System.IO;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates check operations through the check operation plug-in factories marked with
    /// <see cref="EventBrokerPlugInCheckOperationAttribute"/> in the service directory's assemblies, chosen by the
    /// plug-in name of the check operation's configuration.
    /// </summary>
    public class CheckOperationPlugInGenerator
        : ExtensibilityPlugInGenerator<ICheckOperationFactory, ICheckOperation, ICheckOperationFactoryInformation, EventBrokerPlugInCheckOperationAttribute>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckOperationPlugInGenerator"/> class over the service directory.
        /// </summary>
        public CheckOperationPlugInGenerator()
            : base(new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase), new CheckOperationInformationNameAdapter())
        {
        }
    }
}
