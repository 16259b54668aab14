using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	// <summary>
	//   Provides a type-safe Plug In key (for the Repository for this Agent Manager).
	// </summary>
	public class AgentEnginePlugInKey : ElmerioEnginePlugInKeyBase<AgentEnginePlugInKey>
	{
		// <summary>
		//   Gets the name of the Plug In (for the Repository for this Agent Manager).
		// </summary>
		public override string Name
		{
			get
			{
				// This name labels the plug-in; changing it changes the name the plug-in is known
				// by.
				return "Agents";
			}
		}
	}
}
