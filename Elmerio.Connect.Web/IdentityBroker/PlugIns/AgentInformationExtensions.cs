namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Conversions between the agents of the agent API and their forms.
    /// </summary>
    public static class AgentInformationExtensions
    {
        /// <summary>
        /// The details every agent has, of a stored agent (none without one).
        /// </summary>
        internal static AgentDetailsViewInformation ToAgentDetails(this object agent, Guid? id, string displayName, string description)
        {
            return agent == null
                       ? new AgentDetailsViewInformation()
                       : new AgentDetailsViewInformation { Id = id ?? Guid.Empty, DisplayName = displayName, Description = description };
        }

        /// <summary>
        /// The SQL Server agent of a form: its details, the settings <paramref name="extend"/> adds, taken when <paramref name="accept"/>
        /// accepts them over the details alone.
        /// </summary>
        public static SqlAgentApiInformation ToSqlAgentApiInformation(this AgentDetailsViewInformation agent, Action<SqlAgentApiInformation> extend, Func<SqlAgentApiInformation, SqlAgentApiInformation, bool> accept)
        {
            return ToApiInformation(agent, extend, accept, () => new SqlAgentApiInformation(), (model, id, name, description) => { model.Id = id; model.DisplayName = name; model.Description = description; });
        }

        /// <summary>
        /// The Oracle agent of a form: its details, the settings <paramref name="extend"/> adds, taken when <paramref name="accept"/>
        /// accepts them over the details alone.
        /// </summary>
        public static OracleAgentApiInformation ToOracleDbAgentApiInformation(this AgentDetailsViewInformation agent, Action<OracleAgentApiInformation> extend, Func<OracleAgentApiInformation, OracleAgentApiInformation, bool> accept)
        {
            return ToApiInformation(agent, extend, accept, () => new OracleAgentApiInformation(), (model, id, name, description) => { model.Id = id; model.DisplayName = name; model.Description = description; });
        }

        /// <summary>
        /// The OLE DB agent of a form: its details, the settings <paramref name="extend"/> adds, taken when <paramref name="accept"/>
        /// accepts them over the details alone.
        /// </summary>
        public static OleAgentApiInformation ToOleDbAgentApiInformation(this AgentDetailsViewInformation agent, Action<OleAgentApiInformation> extend, Func<OleAgentApiInformation, OleAgentApiInformation, bool> accept)
        {
            return ToApiInformation(agent, extend, accept, () => new OleAgentApiInformation(), (model, id, name, description) => { model.Id = id; model.DisplayName = name; model.Description = description; });
        }

        private static TModel ToApiInformation<TModel>(AgentDetailsViewInformation agent, Action<TModel> extend, Func<TModel, TModel, bool> accept, Func<TModel> create, Action<TModel, Guid?, string, string> setDetails)
        {
            if (extend == null)
            {
                throw new ArgumentNullException("extend");
            }

            if (accept == null)
            {
                throw new ArgumentNullException("accept");
            }

            agent = agent ?? new AgentDetailsViewInformation();
            var id = agent.Id == Guid.Empty ? (Guid?)null : agent.Id;
            var input = create();
            setDetails(input, id, agent.DisplayName, agent.Description);
            var updated = create();
            setDetails(updated, id, agent.DisplayName, agent.Description);
            extend(updated);
            return accept(input, updated) ? updated : input;
        }

        /// <summary>
        /// Converts a duration in ticks to a time span.
        /// </summary>
        public static TimeSpan TicksToTimeSpan(this long ticks)
        {
            return TimeSpan.FromTicks(ticks);
        }
    }

    /// <summary>
    /// Conversions of the certificate chain errors a certificate check allows: one flag value in a stored
    /// configuration, one item a flag in a form.
    /// </summary>
    public static class CertificateExtensions
    {
        /// <summary>
        /// The flags of a form as one flag value.
        /// </summary>
        public static X509ChainStatusFlags GetSingleAllowedCertificateFlags(this IEnumerable<X509ChainStatusFlags> flags)
        {
            return (flags ?? Enumerable.Empty<X509ChainStatusFlags>()).Aggregate(X509ChainStatusFlags.NoError, (all, flag) => all | flag);
        }

        /// <summary>
        /// The flags set in one flag value, one item a flag.
        /// </summary>
        public static X509ChainStatusFlags[] GetMultipleAllowedCertificateFlags(this X509ChainStatusFlags flags)
        {
            return Enum.GetValues(typeof(X509ChainStatusFlags))
                       .Cast<X509ChainStatusFlags>()
                       .Where(flag => flag != X509ChainStatusFlags.NoError && (flags & flag) == flag)
                       .ToArray();
        }
    }
}
