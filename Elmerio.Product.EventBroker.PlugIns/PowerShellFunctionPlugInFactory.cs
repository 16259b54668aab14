/*
 * Turns the XML configuration of an operation into a PowerShellFunctionPlugIn, passing on the
 * module path, function name and parameters. Its name and description come from resources.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	///     Builds a PowerShell function plug-in based on a <see cref="PowerShellFunctionConfiguration" />.
	/// </summary>
	[EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.PowerShellFunction")]
	internal class PowerShellFunctionPlugInFactory : OperationFactory<PowerShellFunctionPlugInFactory>
	{
		private readonly IPlugInFactory<PowerShellFunctionConfiguration, XElement> _PowerShellFunctionConfigurationFactory;

		public PowerShellFunctionPlugInFactory()
		{
			// Each factory instance owns its own parser for the function configuration.
			_PowerShellFunctionConfigurationFactory = new PowerShellFunctionConfigurationFactory();
		}

		public override string FullName
		{
			get { return PowerShellPlugInResources.PowerShellFunctionPlugInName; }
		}

		public override string Description
		{
			get { return PowerShellPlugInResources.PowerShellFunctionPlugInDescription; }
		}

		/// <summary>
		///     Create a component.
		/// </summary>
		public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
		{
			var configuration = _PowerShellFunctionConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
			// The plug-in constructor throws on a null function name or parameter set, and on a
			// missing module file. Those configuration problems surface while the component is
			// being created.
			return new PowerShellFunctionPlugIn(configuration.Path, configuration.FunctionName, configuration.Parameters);
		}
	}
}
