namespace ZenmeDor.Extension
{
	/// <summary>
	/// The Never Timing Attribute Base class.
	/// </summary>
	public class NeverTimingAttributeBase : TimingAttributeBase
	{
		/// <summary>
		/// The name of the never timing.
		/// </summary>
		public const string NeverTimingFactoryName = "Never";
	}
}
