namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Xml.Linq;

	using ZenmeDor;

	/// <summary>
	/// Serizlizes simple types.
	/// </summary>
	public class PropertySerializer : IValueAdapter<XElement, Object>
	{
		#region Fields

		/// <summary>
		/// Default root name.
		/// </summary>
		private readonly XName _RootElementName = "object";

		/// <summary>
		/// Type name.
		/// </summary>
		private readonly XName _TypeName = "type";

		/// <summary>
		/// Value name.
		/// </summary>
		private readonly XName _ValueName = "value";

		#endregion Fields

		#region Methods

		#region IValueAdpater Members

		/// <summary>
		/// Transforms the specified source value.
		/// </summary>
		/// <param name="sourceValue">The source value.</param>
		/// <returns>A transformed value.</returns>
		public XElement Transform(Object sourceValue)
		{
			// A null source throws NullReferenceException.
			Type type = sourceValue.GetType();

			// Only the short type name is written, so the type cannot be resolved from this
			// element alone.
			XElement element = new XElement(_RootElementName, new XAttribute(_TypeName, type.Name));

			foreach (var property in type.GetProperties())
			{
				Object value = property.GetValue(sourceValue, null);
				// Convert.ToString uses the current culture, and a null value becomes an empty
				// string, not a missing value.
				element.Add(new XElement(property.Name, new XAttribute(_ValueName, Convert.ToString(value))));
			}

			return element;
		}

		#endregion IValueAdpater Members

		#endregion Methods
	}
}
