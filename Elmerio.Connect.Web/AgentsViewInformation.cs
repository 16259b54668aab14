/*
 * Holds the array of agent view records that an agents view renders.
 */
using System.Web;
using Elmerio.Connect;
using ZenmeDor.Value;

namespace Elmerio.Connect.Web
{
	public class AgentsViewInformation 
	{
            public AgentViewInformation[] Agents { get; set; }
	}
}
