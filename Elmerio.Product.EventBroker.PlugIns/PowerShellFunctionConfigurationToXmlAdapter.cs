/*
 * Writes a PowerShellFunctionConfiguration back into the XML shape its factory reads: a wrapper
 * element holding PSChanges with path and function attributes, plus one PSParameter per dictionary
 * entry inside PSParameters.
 */
namespace Elmerio.Product.EventBroker
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Component responsible for transforming state of an instance of  <see cref="PowerShellFunctionConfiguration"/> into an <see cref="XElement"/>.
    /// </summary>
    public class PowerShellFunctionConfigurationToXmlAdapter : PowerShellAttributeBase, IValueAdapter<XElement, PowerShellFunctionConfiguration>
    {
        public XElement Transform(PowerShellFunctionConfiguration sourceValue)
        {
            // Parameters must be non-null. An empty dictionary yields an empty PSParameters
            // element, which the factory still accepts. A null value, path or function name throws
            // from the XAttribute constructor.
            IEnumerable<XElement> parameterElements = sourceValue.Parameters.Select(parameter => new XElement(Parameter, new XAttribute(Key, parameter.Key), new XAttribute(Value, parameter.Value)));

            XElement parametersElement = new XElement(Parameters, parameterElements);

            XElement settingElement = new XElement(ElementName, new XAttribute(Path, sourceValue.Path), new XAttribute(FunctionName, sourceValue.FunctionName), parametersElement);

            return new XElement(PlugInAttributeBase.ExtendedElementName, settingElement);
        }
    }
}
