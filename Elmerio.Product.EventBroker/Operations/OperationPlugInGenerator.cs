using System;
using System.IO;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates operations through the operation plug-in factories marked with
    /// <see cref="EventBrokerPlugInOperationAttribute"/> in the service directory's assemblies, chosen by the
    /// plug-in name of the operation's configuration.
    /// </summary>
    public class OperationPlugInGenerator
        : ExtensibilityPlugInGenerator<IOperationFactory, IOperation, IOperationFactoryInformation, EventBrokerPlugInOperationAttribute>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationPlugInGenerator"/> class over the service directory.
        /// </summary>
        public OperationPlugInGenerator()
            : base(new DirectoryInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase), new OperationInformationNameAdapter())
        {
        }
    }
}
