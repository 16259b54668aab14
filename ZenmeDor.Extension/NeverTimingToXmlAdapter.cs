using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the never timing to xml Adapter
	/// </summary>
	public class NeverTimingToXmlAdapter : NeverTimingAttributeBase, ITimingToXmlAdapter<NeverTiming>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// Any argument that is not a NeverTiming becomes null here.
			return this.Transform(sourceValue as NeverTiming);
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="NeverTiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="NeverTiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="NeverTiming"/>.</returns>
		public XElement Transform(NeverTiming sourceValue)
		{
			// Only the id and name are written, because a never timing has no schedule to store.
			return new XElement(TimingRootElementName,
			                    new XAttribute(IdAttributeName, sourceValue.Key),
			                    new XAttribute(TimingNameAttributeName, NeverTimingFactoryName));
		}
	}
}
