namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// The search terms of each partition, kept in the user's session.
    /// </summary>
    public class EntitySearchInformationConsumer
    {
        private const string SessionKey = "EntitySearchInformation";

        private readonly Func<HttpSessionStateBase> _Session;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySearchInformationConsumer"/> class.
        /// </summary>
        public EntitySearchInformationConsumer(Func<HttpSessionStateBase> session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            _Session = session;
        }

        /// <summary>
        /// The search terms of a partition by their id (empty when it has none).
        /// </summary>
        public IDictionary<Guid, IIdentifierEntitySearchInformation> Get(Guid partitionId)
        {
            return Terms(partitionId);
        }

        /// <summary>
        /// Adds a search term to a partition.
        /// </summary>
        public Guid Add(Guid partitionId, IIdentifierEntitySearchInformation information)
        {
            var id = Guid.NewGuid();
            Terms(partitionId)[id] = information;
            return id;
        }

        /// <summary>
        /// Replaces a search term of a partition.
        /// </summary>
        public void Update(Guid partitionId, Guid searchId, IIdentifierEntitySearchInformation information)
        {
            Terms(partitionId)[searchId] = information;
        }

        /// <summary>
        /// Removes a search term of a partition.
        /// </summary>
        public void Remove(Guid partitionId, Guid searchId)
        {
            Terms(partitionId).Remove(searchId);
        }

        private IDictionary<Guid, IIdentifierEntitySearchInformation> Terms(Guid partitionId)
        {
            var all = SessionValue<Dictionary<Guid, Dictionary<Guid, IIdentifierEntitySearchInformation>>>(_Session(), SessionKey);
            Dictionary<Guid, IIdentifierEntitySearchInformation> terms;
            if (!all.TryGetValue(partitionId, out terms))
            {
                terms = new Dictionary<Guid, IIdentifierEntitySearchInformation>();
                all[partitionId] = terms;
            }

            return terms;
        }

        /// <summary>
        /// A value of the session, created when missing (a request without session gets a fresh one each time).
        /// </summary>
        internal static T SessionValue<T>(HttpSessionStateBase session, string key) where T : class, new()
        {
            var value = session == null ? null : session[key] as T;
            if (value == null)
            {
                value = new T();
                if (session != null)
                {
                    session[key] = value;
                }
            }

            return value;
        }
    }
}
