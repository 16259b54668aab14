/*
 * Builds a PowerShellFunctionConfiguration from the PSChanges child of the given element. It
 * requires that child's path and function attributes and a PSParameters child, and turns each
 * PSParameter beneath it into a dictionary entry. Each missing piece raises a configuration error
 * naming that piece, checked in order: element, path, function, parameters.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Creates instances of <see cref="PowerShellFunctionConfiguration"/>  from  an instance of <see cref="XElement"/>.
    /// </summary>
    public class PowerShellFunctionConfigurationFactory : PowerShellAttributeBase, IPlugInFactory<PowerShellFunctionConfiguration, XElement>
    {
        public PowerShellFunctionConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var powerShellElement = factoryInformation.Element(ElementName);

            if (powerShellElement == null)
            {
                throw new ElmerioConfigurationException(string.Format(PowerShellPlugInResources.MissingConfigurationElementTemplate, ElementName));
            }

            var powerShellPath = powerShellElement.AttributeValue(Path);

            // Unlike the plain factory, a null path is rejected here before the function name is
            // read.
            if (powerShellPath == null)
            {
                throw new ElmerioConfigurationException(string.Format(PowerShellPlugInResources.MissingConfigurationElementTemplate, Path));
            }

            var functionName = powerShellElement.AttributeValue(FunctionName);

            if (functionName == null)
            {
                throw new ElmerioConfigurationException(string.Format(PowerShellPlugInResources.MissingConfigurationElementTemplate, FunctionName));
            }

            var parametersElement = powerShellElement.Element(Parameters);

            if (parametersElement == null)
            {
                throw new ElmerioConfigurationException(string.Format(PowerShellPlugInResources.MissingConfigurationElementTemplate, Parameters));
            }

            // For example, two PSParameter children with PSKey a / PSValue 1 and PSKey b / PSValue
            // 2 give {a: 1, b: 2}. An empty PSParameters gives an empty dictionary. Two children
            // with the same key make ToDictionary throw ArgumentException, and a null key makes it
            // throw ArgumentNullException.
            Dictionary<string, string> parameters = parametersElement.Elements(Parameter).ToDictionary(parameter => parameter.AttributeValue(Key), parameter => parameter.AttributeValue(Value));

            return new PowerShellFunctionConfiguration
            {
                Path = powerShellPath,
                FunctionName = functionName,
                Parameters = parameters
            };
        }
    }
}
