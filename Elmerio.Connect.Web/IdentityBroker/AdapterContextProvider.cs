namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// The entity readers of the search contexts (the standard context reads through the API's entity search).
    /// </summary>
    public class AdapterContextProvider : SingletonBase<AdapterContextProvider, AdapterContextProvider>
    {
        private AdapterContextProvider()
        {
            EntityRetrieval = new Dictionary<string, EntityRetrieval>();
        }

        /// <summary>Gets the entity readers by search context.</summary>
        public IDictionary<string, EntityRetrieval> EntityRetrieval { get; private set; }
    }
}
