namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Reads the configuration of a PowerShell transformation from its extended configuration element.
    /// </summary>
    public class PowerShellTransformationInformationFactory : IPlugInFactory<IPowerShellTransformationInformation, XElement>
    {
        /// <summary>
        /// Reads the configuration: the scripts are the elements named as its properties.
        /// </summary>
        public IPowerShellTransformationInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            return new PowerShellTransformationInformation(
                (string)factoryInformation.Element("TransformationScript"),
                (string)factoryInformation.Element("ReverseTransformationScript"),
                (string)factoryInformation.Element("SchemaScript"));
        }
    }
}
