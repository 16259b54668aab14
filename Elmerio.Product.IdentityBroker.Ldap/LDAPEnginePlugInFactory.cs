using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Factory which exports an <see cref="IElmerioEngine"/> plugin.
  /// </summary>
  public class LDAPEnginePlugInFactory : IElmerioEnginePlugInFactory<IIdentityBrokerBranding>
  {
    /// <summary>
    /// The frequency with which the entity cache clear job should execute.
    /// </summary>
    private static readonly TimeSpan EntityCacheClearJobFrequency = TimeSpan.FromSeconds(10);

    /// <summary>
    /// The age at which an expired cached entity should be recycled.
    /// </summary>
    private static readonly TimeSpan EntityCacheExpiry = TimeSpan.FromMinutes(10);

    /// <summary>
    /// Creates the current <see cref="IPlugInComponent"/> implementation using the supplied
    /// <paramref name="factoryInformation"/>.
    /// </summary>
    /// <param name="factoryInformation">The information which can be used by component creation.</param>
    /// <returns>The instantiated object.</returns>
    public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation<IIdentityBrokerBranding> factoryInformation)
    {
      // Each accessor wraps the shared plug-in dictionary, so the engines it reaches must be
      // registered under the keys listed in Dependencies before this runs.
      IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns = factoryInformation.PlugIns;
      IAdapterEngine adapterEngine = new AdapterEngineAccessor(plugIns);
      IConfigurationEngine configurationEngine = new ConfigurationEngineAccessor(plugIns);
      ISecurityEngine securityEngine = new SecurityEngineAccessor(plugIns);
      IChangeLogEngine changeLogEngine = new ChangeLogEngineAccessor(factoryInformation.PlugIns);
      // Every 10 seconds the clear job runs, and it recycles entries older than 10 minutes, so a
      // cached entity can outlive its expiry by up to one job interval.
      EntityCache entityCache = new EntityCache(
        factoryInformation.InternalScheduler,
        new RecurringTimespanTiming(
          EntityCacheClearJobFrequency,
          new TimingContext()),
        EntityCacheExpiry);
      // The cache subscribes to every delete and context-clear event so stale entities are dropped
      // at once rather than waiting out the expiry.
      factoryInformation.MessageService.Subscribe<IAdapterDeleteEntitiesCompletedEvent>(entityCache);
      factoryInformation.MessageService.Subscribe<IAdapterDeleteEntityCompletedEvent>(entityCache);
      factoryInformation.MessageService.Subscribe<IAdapterDeleteAllEntitiesCompletedEvent>(entityCache);
      factoryInformation.MessageService.Subscribe<IClearContextCompletedEvent>(entityCache);
      factoryInformation.MessageService.Subscribe<IAdapterEntitiesDeletedOnReflectionCompletedEvent>(entityCache);
      // Decorators apply from the outside in: logging wraps security, which wraps the engine, so
      // security checks run inside the logged call.
      ILDAPEngine decorated = new LDAPEngineLoggingDecorator(
        new LDAPEngineSecurityDecorator(
        new LDAPEngine(
          factoryInformation.InternalScheduler,
          adapterEngine,
          factoryInformation.MessageService,
          changeLogEngine,
          configurationEngine,
          new LDAPConnectionFactorySecurityDecorator(
            new LDAPConnectionFactory(),
            securityEngine),
          new LDAPRequestHandlerFactoryRepositorySecurityDecorator(
            new LDAPRequestHandlerFactoryRepository(
              entityCache,
              factoryInformation.MessageService,
              factoryInformation.Branding,
              adapterEngine,
              changeLogEngine),
            securityEngine),
          SingletonBase<LDAPEnginePlugInKey>.Instance,
          factoryInformation.Branding)));
      return decorated;
    }

    /// <summary>
    /// Gets a value indicating the version of the current <see cref="IPlugIn"/>.
    /// </summary>
    public IPlugInVersion PlugInVersion { get { return SingletonBase<ServiceVersion>.Instance; } }

    /// <summary>
    /// Gets a reference to the dependencies which must be satisified to prior to instantiation.
    /// </summary>
    public IEnumerable<IElmerioEnginePlugInKey> Dependencies { get { return new IElmerioEnginePlugInKey[] { SingletonBase<AdapterEnginePlugInKey>.Instance, SingletonBase<ConfigurationEnginePlugInKey>.Instance, SingletonBase<ChangeLogEnginePlugInKey>.Instance, SingletonBase<SecurityEnginePlugInKey>.Instance }; } }

    /// <summary>
    /// Gets a reference to the key which identifies the current <see cref="IElmerioEnginePlugIn"/>
    /// which is exposed by the current <see cref="IElmerioEnginePlugInFactory"/>.
    /// </summary>
    public IElmerioEnginePlugInKey PlugInKey { get { return SingletonBase<LDAPEnginePlugInKey>.Instance; } }
  }
}
