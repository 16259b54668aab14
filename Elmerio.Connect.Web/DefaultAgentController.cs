/*
 * Renders the display partial view for a default agent, listing the agent factories reported by
 * AgentClient. Display ignores its argument, copies each factory into a key/value pair and passes
 * the array to the view as KnownAgents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using ZenmeDor;
using ZenmeDor.Configuration;
using ZenmeDor.Validation;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Controller for default agents.
    /// </summary>
    public class DefaultAgentController : AgentControllerBase
    {
        /// <summary>
        /// Display.
        /// </summary>
        /// <param name="information">The information.</param>
        /// <returns>The display view.</returns>
        [HttpGet]
        [HandleErrorPartialView]
        public override async Task<PartialViewResult> Display(DisplayAgentInformation information)
        {
            var agentFactories = await AgentFactories();

            var view = new DefaultAgentViewInformation
            {
                KnownAgents = agentFactories
            };

            return PartialView("Display", view);
        }

        private async Task<KeyValuePair<string, string>[]> AgentFactories()
        {
            // ConfigureAwait(false) lets the continuation run off the request context, and only
            // the in-memory projection runs after it.
            var factories = await AgentClient.AgentFactoriesAsync().ConfigureAwait(false);

            return factories
                .Select(factory => new KeyValuePair<string, string>(factory.Key, factory.Value))
                .ToArray();
        }
    }
}
