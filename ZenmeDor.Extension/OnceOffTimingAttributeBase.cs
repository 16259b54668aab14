namespace ZenmeDor.Extension
{
	/// <summary>
	/// The OnceOff Timing Attribute Base class.
	/// </summary>
	public class OnceOffTimingAttributeBase : TimingAttributeBase
	{
		/// <summary>
		/// The once off timing name.
		/// </summary>
		public const string OnceOffTimingName = "OnceOff";
	}
}
