namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Xml.Linq;
	using ZenmeDor;

	/// <summary>
	/// Creates instances of the 'PlugIn' used for testing the configuration of triggers, schedules and notification events.
	/// </summary>
	[EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.Test")]
	public class TestPlugInFactory : OperationFactory<TestPlugInFactory>
	{
		/// <summary>
		/// This display name differs from the "TestPlugIn" element name that CreateComponent reads
		/// from the configuration.
		/// </summary>
		private const string TestPluginName = "Test PlugIn";

		/// <summary>
		/// Create an instance of a plug-in.
		/// </summary>
		/// <param name="factoryInformation">
		/// Operation factory information.
		/// </param>
		/// <returns>
		/// A new instance of a operation.
		/// </returns> 
		public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
		{
			// Find the TestPlugIn element in the operation configuration.
			XElement testPlugInElement = factoryInformation.XmlConfiguration.Element("TestPlugIn");

			// Extract the execute time span.
			TimeSpan executeTimeSpan = testPlugInElement.AttributeTimeSpanValue("executeTimeSpan", new TimeSpan(0));

			// Extract the flag to throw the test exception.
			bool throwException = testPlugInElement.AttributeBooleanValue("throwException", false);
			
			// Create the instance of the PlugIn.
			return new TestPlugIn(factoryInformation.LogWriter, 
				executeTimeSpan, 
				factoryInformation.OperationId,
				throwException);
		}

		/// <summary>
		/// Gets the full name.
		/// </summary>
		public override string FullName
		{
			get
			{
				// FullName and Description share one constant, so changing it renames the plug-in
				// in both places.
				return TestPlugInFactory.TestPluginName;
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		public override string Description
		{
			get
			{
				// Returns the same text as FullName, so the description gives no extra detail.
				return TestPlugInFactory.TestPluginName;
			}
		}
	}
}
