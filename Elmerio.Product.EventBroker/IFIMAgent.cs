/*
 * Contract for an agent that holds management agents and their run profiles as string-to-Guid
 * maps. It can reload those maps, run a profile, check for pending exports, and read or clear run
 * history older than a date.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IFIMAgent : IAgent, IDisposable
    {
        string ServerName { get; }

        string Username { get; }

        string Password { get; }

        IEnumerable<string> SuccessStatuses { get; }

        /// <summary>
        /// Outer key is a management agent Guid. Each inner map has the shape that
        /// GetRunProfileForMA returns for that agent.
        /// </summary>
        Dictionary<Guid, Dictionary<string, Guid>> RunProfiles { get; set; }

        Dictionary<string, Guid> ManagementAgents { get; set; }

        Dictionary<string, Guid> GetManagementAgents();

        Dictionary<string, Guid> GetRunProfileForMA(Guid managementAgentId);

        bool ExportsPendingForManagementAgent(Guid managementAgentId);

        void RefreshAgent();

        void UpdateManagementAgents();

        void UpdateRunProfiles();

        /// <summary>
        /// Takes the stored-value collection together with the agent, management agent and run
        /// profile Guids to identify the run.
        /// </summary>
        void ExecuteRunProfile(IStoredValueCollection storedValuesCollection, Guid agentId, Guid managementAgentId, Guid runProfileId);

        XElement GetRunHistory(DateTime dateToDeleteFrom);

        void ClearRuns(DateTime dateToDeleteFrom);
    }
}
