/*
 * Turns the XML configuration of an operation into a PowerShellExecutePlugIn, and supplies the
 * name and description shown for it from resources.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	///     Builds a PowerShell execution plug-in based on a <see cref="PowerShellConfiguration" />.
	/// </summary>
	[EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.PowerShell")]
	public class PowerShellExecutePlugInFactory : OperationFactory<PowerShellExecutePlugInFactory>
	{
		private readonly IPlugInFactory<PowerShellConfiguration, XElement> _PowerShellConfigurationFactory;

		public PowerShellExecutePlugInFactory()
		{
			// Each factory instance owns its own parser for the PowerShell configuration.
			_PowerShellConfigurationFactory = new PowerShellConfigurationFactory();
		}

		public override string FullName
		{
			get { return PowerShellPlugInResources.PowerShellPlugInName; }
		}

		public override string Description
		{
			get { return PowerShellPlugInResources.PowerShellPlugInDescription; }
		}

		/// <summary>
		///     Create a component.
		/// </summary>
		public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
		{
			// Only the module path is taken from the parsed configuration. The plug-in constructor
			// throws if that file does not exist, so a bad path fails here rather than at Execute.
			var configuration = _PowerShellConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
			return new PowerShellExecutePlugIn(configuration.Path);
		}
	}
}
