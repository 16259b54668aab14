using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>A value adapter used to adapt operation factory information to configuration information.</summary>
	public class OperationFactoryToConfigurationInformationAdapter : IValueAdapter<IOperationConfigurationInformation, IOperationFactoryInformation>
	{
		/// <summary>Transforms the source value.</summary>
		/// <param name="sourceValue">The source value.</param>
		/// <returns>The transformed value.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="sourceValue"/> is <see langword="null" />.</exception>
		public IOperationConfigurationInformation Transform(IOperationFactoryInformation sourceValue)
		{
			// The incoming dependencies and the State and ChangeId values are dropped; only the
			// identifiers, plug-in name, XML and the four retry and action settings are carried
			// over.
			if (sourceValue == null) throw new ArgumentNullException("sourceValue");

			// Retries, RetryWait, SuccessAction and FailureAction are copied by assignment after
			// construction, so their values match the source at the moment of the call.
			return new OperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName, sourceValue.XmlConfiguration) {Retries = sourceValue.Retries, RetryWait = sourceValue.RetryWait, SuccessAction = sourceValue.SuccessAction, FailureAction = sourceValue.FailureAction};
		}
	}
}
