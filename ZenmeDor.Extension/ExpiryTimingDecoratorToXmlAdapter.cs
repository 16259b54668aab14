using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the expiry timing decorator to xml adapter.
	/// </summary>
	public class ExpiryTimingDecoratorToXmlAdapter : ExpiryTimingAttributeBase, ITimingToXmlAdapter<ExpiryTimingDecorator>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ExpiryTimingDecorator sourceValue)
		{
			var factories = new TimingAdapterDictionary();
			var embeddedTiming = sourceValue.Timing;
			// The wrapped timing is converted through its registered adapter and becomes a child
			// element.
			var embeddedTimingElement = factories[embeddedTiming.GetType()].Transform(embeddedTiming);

			// ExpiryTimeStamp is passed to XAttribute directly, so it gets XML date formatting
			// rather than the "s" pattern used for startFrom.
			return new XElement(TimingRootElementName,
			                    new XAttribute(IdAttributeName, sourceValue.Key),
			                    new XAttribute(TimingNameAttributeName, ExpiryTimingName),
			                    new XAttribute(ExpiresAttributeName, sourceValue.ExpiryTimeStamp),
			                    new XAttribute(LocalTimeAttributeName, sourceValue.UseLocalTime),
			                    embeddedTimingElement);
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// Any argument that is not an ExpiryTimingDecorator becomes null here.
			return this.Transform(sourceValue as ExpiryTimingDecorator);
		}
	}
}
