using System.Xml.Linq;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Expiry Timing Base class.
	/// </summary>
	public class ExpiryTimingAttributeBase : TimingAttributeBase
	{
		/// <summary>
		/// The name of the expiry timing.
		/// </summary>
		public const string ExpiryTimingName = "Expiry";

		/// <summary>
		/// The name of the attribute for the expires element.
		/// </summary>
		protected static readonly XName ExpiresAttributeName = (XName) "expires";
	}
}
