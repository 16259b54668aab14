namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// Which columns of each partition's entity table the user has hidden, kept in the user's session.
    /// </summary>
    public class EntitySearchColumnVisibilityConsumer
    {
        private const string SessionKey = "EntitySearchColumnVisibility";

        private readonly Func<HttpSessionStateBase> _Session;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySearchColumnVisibilityConsumer"/> class.
        /// </summary>
        public EntitySearchColumnVisibilityConsumer(Func<HttpSessionStateBase> session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            _Session = session;
        }

        /// <summary>
        /// The hidden columns of a partition.
        /// </summary>
        public ISet<string> Get(Guid partitionId)
        {
            var all = EntitySearchInformationConsumer.SessionValue<Dictionary<Guid, HashSet<string>>>(_Session(), SessionKey);
            HashSet<string> hidden;
            if (!all.TryGetValue(partitionId, out hidden))
            {
                hidden = new HashSet<string>();
                all[partitionId] = hidden;
            }

            return hidden;
        }

        /// <summary>
        /// Hides a shown column or shows a hidden one.
        /// </summary>
        public void Toggle(Guid partitionId, string columnName)
        {
            var hidden = Get(partitionId);
            if (!hidden.Remove(columnName))
            {
                hidden.Add(columnName);
            }
        }
    }
}
