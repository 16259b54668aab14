namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Xml.Linq;

	using ZenmeDor;

	/// <summary>
	/// Deserializes simple types.
	/// </summary>
	public class PropertyDeserializer<T> : IPlugInFactory<T, XElement>
	{
		#region Fields

		/// <summary>
		/// The value name.
		/// </summary>
		private readonly XName _ValueName = "value";

		#endregion

		#region Methods

		#region IPlugInFactory<PropertyInfo,XElement> Members

		public T CreateComponent(XElement factoryInformation)
		{
			// T needs a public parameterless constructor.
			Object returnObject = Activator.CreateInstance(typeof(T));

			Type modelType = typeof(T);
			foreach (var property in modelType.GetProperties())
			{
				if (!property.CanWrite)
					continue;
				// Every writable public property must have a matching child element. A missing one leaves
				// subElement null.
				var subElement = factoryInformation.Element(property.Name);
				String value = subElement.AttributeValue(_ValueName);
				// Convert.ChangeType uses the current culture, so numbers and dates must be
				// written in the same culture that reads them.
				property.SetValue(returnObject, Convert.ChangeType(value, property.PropertyType), null);
			}

			return (T)returnObject;
		}

		#endregion

		#endregion
	}
}
