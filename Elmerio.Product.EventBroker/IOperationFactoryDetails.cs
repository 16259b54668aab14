/*
 * Read-only plug-in name, full name and description of a factory.
 */
namespace Elmerio.Product.EventBroker
{
	public interface IOperationFactoryDetails
	{
		string PlugInName { get; }
		string FullName { get; }
		string Description { get; }
	}
}
