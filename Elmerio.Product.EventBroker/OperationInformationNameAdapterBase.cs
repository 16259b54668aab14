using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Base class for an adapter that adapts a <see cref="ICheckOperationConfigurationInformation"/> or <see cref="IOperationConfigurationInformation"/> for a factory information to a display name.
	/// </summary>
	public class OperationInformationNameAdapterBase<T>
		: IValueAdapter<string, T>
		where T : IOperationConfigurationInformationBase
	{
        /// <see cref="IValueAdapter{TSource, TDestination}.Transform"/>
        public string Transform(T sourceValue)
        {
			// The display name is the plug-in type name, so two operations with the same plug-in
			// show the same name.
			return sourceValue.PlugInName;
		}
	}
}
