/*
 * Looks up which factory builds the handler for each logical request type. The constructor fills
 * one dictionary, and GetValue and TryGetValue only read it afterwards. Most factories receive the
 * entity cache passed to the constructor. The Abandon, Bind, StartTLS, BulkStart, BulkEnd and
 * Unbind factories take no arguments, and the RootDSE factory takes the generator built from the
 * remaining services.
 */
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Fixed map from each logical request type to the factory that builds its handler, built once
    /// per repository.
    /// </summary>
    public class LDAPRequestHandlerFactoryRepository : ILDAPRequestHandlerFactoryRepository
    {
        /// <summary>
        /// Written only in the constructor and read afterwards by GetValue and TryGetValue. Nothing
        /// in this class adds or removes entries after construction, so the set of supported types
        /// is fixed for the repository's lifetime.
        /// </summary>
        private readonly IDictionary<LogicalRequestType, ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>> _Handlers;

        /// <summary>
        /// The collection initializer calls Add for each entry, so listing the same request type
        /// twice would throw ArgumentException here, while the repository is being built.
        /// </summary>
        public LDAPRequestHandlerFactoryRepository(
            IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache,
            INotificationMessageService messageService, IElmerioBranding branding, IAdapterEngine adapterEngine, IChangeLogEngine changeLogEngine)
        {
            // Only the RootDSE factory needs the generator, so it is created here from services
            // the other factories do not take.
            IRootDSEGenerator rootDseGenerator = new RootDSEGenerator(messageService,
                branding, adapterEngine, changeLogEngine);

            // Types absent from this map make GetValue throw KeyNotFoundException; TryGetValue is
            // the non-throwing path.
            _Handlers
                = new Dictionary<LogicalRequestType, ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>>
                {
                    {LogicalRequestType.Abandon, new AbandonRequestHandlerFactory()},
                    {LogicalRequestType.Add, new AddRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.AddSetPassword, new AddSetPasswordRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.Bind, new BindRequestHandlerFactory()},
                    {LogicalRequestType.Changelog, new ChangeLogRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.Compare, new CompareRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.Delete, new DeleteRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.ModifyDn, new ModifyDNRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.Modify, new ModifyRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.RootDse, new RootDSERequestHandlerFactory(rootDseGenerator)},
                    {LogicalRequestType.Schema, new SchemaRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.Search, new SearchRequestHandlerFactory(entityCache)},
                    { LogicalRequestType.StartTLS, new StartTLSRequestHandlerFactory() },
                    {LogicalRequestType.BulkStart, new BulkStartRequestHandlerFactory()},
                    {LogicalRequestType.BulkUpdate, new BulkUpdateRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.BulkEnd, new BulkEndRequestHandlerFactory()},
                    {LogicalRequestType.PasswordModify, new PasswordModifyRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.ModifySetOrChangePassword, new ModifySetOrChangePasswordRequestHandlerFactory(entityCache)},
                    {LogicalRequestType.Unbind, new UnbindRequestHandlerFactory()}
                };
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unmapped type.
        /// </summary>
        public ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> GetValue(LogicalRequestType requestType)
        {
            // Returns the factory instance stored at construction, so repeated calls for the same
            // request type return the same factory object.
            return _Handlers[requestType];
        }

        public bool TryGetValue(LogicalRequestType requestType,
            out ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> factory)
        {
            // On a miss the dictionary sets factory to null and returns false, so callers must
            // check the result before using factory.
            return _Handlers.TryGetValue(requestType, out factory);
        }
    }
}
