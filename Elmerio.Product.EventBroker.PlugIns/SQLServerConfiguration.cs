/*
 * Carries the query text, command timeout and agent id for one SQL Server plug-in.
 */
namespace Elmerio.Product.EventBroker
{
    using System;

    public class SQLServerConfiguration : IPlugInRequiringAgentConfiguration
    {
        public string SQLQuery
        {
            get;
            set;
        }

        public int SQLTimeout { get; set; }

        public Guid AgentId
        {
            get;
            set;
        }
    }
}
