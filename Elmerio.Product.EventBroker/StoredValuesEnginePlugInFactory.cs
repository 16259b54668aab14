using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  /// <summary>
  /// Creates instances of a stored values engine.
  /// </summary>
  public class StoredValuesEnginePlugInFactory : IElmerioEnginePlugInFactory
  {

    #region IDependencyPlugInFactory<IElmerioEnginePlugIn,IElmerioEnginePlugInFactoryInformation,IElmerioEnginePlugInKey> Members

    /// <summary>
    /// Gets the plug in dependencies that must be added to the product container before loading the plug in created by this factory.
    /// </summary>
    /// <value>The plug in dependencies.</value>
    public IEnumerable<IElmerioEnginePlugInKey> Dependencies { get { return null; } }

    /// <summary>
    /// Gets the stored values engine plug in key used to look up the version of the container to create.
    /// </summary>
    /// <value>The stored values engine plug in key.</value>
    public IElmerioEnginePlugInKey PlugInKey { get { return SingletonBase<StoredValuesEnginePlugInKey, StoredValuesEnginePlugInKey>.Instance; } }

    /// <summary>
    /// Creates an instance of an event broker stored values engine.
    /// </summary>
    /// <param name="factoryInformation">The event broker engine factory information.</param>
    /// <returns>An event broker stored values engine.</returns>
    public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
    {
      // The message service is passed on to the logging wrapper, whose constructor throws
      // ArgumentNullException when it is null.
      var messageService = factoryInformation.MessageService;
      // The engine is always handed out wrapped, so load and save failures reach the registered
      // log sinks; the engine constructor may already throw here if loading the saved file fails.
      return new StoredValuesEngineLoggingDecorator(new StoredValuesEngine(), messageService);
    }

    #endregion

  }
}
