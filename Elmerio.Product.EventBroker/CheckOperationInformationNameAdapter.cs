namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Adapts an <see cref="ICheckOperationConfigurationInformation" /> for a factory information to a display name.
	/// </summary>
	public class CheckOperationInformationNameAdapter
		: OperationInformationNameAdapterBase<ICheckOperationFactoryInformation>
	{
	}
}
