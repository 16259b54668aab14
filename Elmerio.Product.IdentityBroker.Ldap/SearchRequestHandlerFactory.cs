/*
 * Builds search handlers from the adapter engine, the LDAP engine and the in-flight search
 * requests in the factory information, plus one entity cache shared by every handler this factory
 * makes. Notification factories record the request DN, the search scope as text, the user and the
 * connection address.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    public class SearchRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

        public SearchRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
        {
            // Rejecting null here guarantees that every handler created later receives a cache.
            if (entityCache == null)
                throw new ArgumentNullException("entityCache");

            _EntityCache = entityCache;
        }

        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            // The cache is the single instance given at construction, while the set of current
            // searches is taken fresh from each call's factory information.
            return new SearchRequestHandler(factoryInformation.AdapterEngine, factoryInformation.LDAPEngine, factoryInformation.CurrentSearchRequests, _EntityCache);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message,
            IRequestHandlerFactoryInformation factoryInformation)
        {
            // The cast assumes a search request; a message carrying any other request type makes
            // it throw InvalidCastException.
            var search = (RfcSearchRequest)message.GetRequest();
            // The scope is recorded as its ToString text rather than as the value itself.
            return new HandleSearchRequestNotificationFactory(message.RequestDN, search.Scope.ToString(), factoryInformation.User,
                factoryInformation.Connection.Address);
        }
    }
}
