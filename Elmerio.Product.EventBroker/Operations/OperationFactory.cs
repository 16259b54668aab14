using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The base of the operation plug-in factories: the plug-in name is the one given by the
    /// <see cref="EventBrokerPlugInOperationAttribute"/> on <typeparamref name="TSelf"/>.
    /// </summary>
    /// <typeparam name="TSelf">The factory type carrying the attribute.</typeparam>
    public abstract class OperationFactory<TSelf> : IOperationFactory
        where TSelf : OperationFactory<TSelf>
    {
        /// <summary>
        /// Gets the plug-in name that operation configurations use to choose this factory.
        /// </summary>
        public string PlugInName
        {
            get { return typeof(TSelf).GetAttributeName<EventBrokerPlugInOperationAttribute>(); }
        }

        /// <summary>
        /// Gets the display name of the plug-in.
        /// </summary>
        public abstract string FullName { get; }

        /// <summary>
        /// Gets the description of the plug-in; the display name unless a factory gives one.
        /// </summary>
        public virtual string Description
        {
            get { return FullName; }
        }

        /// <summary>
        /// Creates an operation from its factory information.
        /// </summary>
        /// <param name="factoryInformation">The operation factory information.</param>
        /// <returns>A new operation.</returns>
        public abstract IOperation CreateComponent(IOperationFactoryInformation factoryInformation);
    }
}
