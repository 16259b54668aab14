using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Converts the <see cref="IOperationConfigurationInformation"/> to a display <see cref="string"/> value.
	/// </summary>
	public class OperationConfigurationInformationToDisplayValueAdapter
		: IValueAdapter<string, OperationConfigurationInformation>
	{
		/// <see cref="IValueAdapter{TSource,TDestination}.Transform"/>
		public string Transform(OperationConfigurationInformation sourceValue)
		{
			// Every operation yields an empty string here, whatever its content.
			return string.Empty;
		}
	}
}
