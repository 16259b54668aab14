using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// Defines the once off timing to xml Adapter
	/// </summary>
	public class OnceOffTimingToXmlAdapter : OnceOffTimingAttributeBase, ITimingToXmlAdapter<OnceOffTiming>
	{
		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(OnceOffTiming sourceValue)
		{
			// The perform time is stored under the startFrom attribute with XML date formatting,
			// and no useLocal attribute is written.
			return new XElement(TimingRootElementName,
			                    new XAttribute(TimingNameAttributeName, OnceOffTimingName),
			                    new XAttribute(IdAttributeName, sourceValue.Key), 
			                    new XAttribute(StartFromAttributeName, sourceValue.PerformTimeStamp));
		}

		/// <summary>
		/// Creates a Xml element from the passed <see cref="ITiming"/>.
		/// </summary>
		/// <param name="sourceValue"><see cref="ITiming"/> to Transform.</param>
		/// <returns><see cref="XElement"/> created from the <see cref="ITiming"/>.</returns>
		public XElement Transform(ITiming sourceValue)
		{
			// Any argument that is not a OnceOffTiming becomes null here.
			return this.Transform(sourceValue as OnceOffTiming);
		}
	}
}
