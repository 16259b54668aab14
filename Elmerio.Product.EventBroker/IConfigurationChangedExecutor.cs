/*
 * Declares a contract for sending an updated configuration as an XML document.
 */
namespace Elmerio.Product.EventBroker
{
	using System.Xml.Linq;

	public interface IConfigurationChangedExecutor
	{
		#region Public Methods (1) 

		void Send(XDocument configurationChanged);

		#endregion Public Methods 
	}
}
