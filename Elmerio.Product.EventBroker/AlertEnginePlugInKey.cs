using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Define a Plug-In Key for the AlertEngine
	/// </summary>
	public class AlertEnginePlugInKey
		: ElmerioEnginePlugInKeyBase<AlertEnginePlugInKey>
	{
		#region Implementation of IElmerioPlugInKey

		/// <summary>
		/// The well know name of the plug-in. This may be used to locate
		/// the desired plug-in when more than one of a give type are available
		/// </summary>
		public override string Name
		{
			// This name locates the plug-in when several of the same type exist, so changing it
			// stops lookups that use the old name.
			get { return "Alerts"; }
		}

		#endregion
	}
}
