using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The base of the check operation plug-in factories: the plug-in name is the one given by the
    /// <see cref="EventBrokerPlugInCheckOperationAttribute"/> on <typeparamref name="TSelf"/>.
    /// </summary>
    /// <typeparam name="TSelf">The factory type carrying the attribute.</typeparam>
    public abstract class CheckOperationFactory<TSelf> : ICheckOperationFactory
        where TSelf : CheckOperationFactory<TSelf>
    {
        /// <summary>
        /// Gets the plug-in name that check operation configurations use to choose this factory.
        /// </summary>
        public string PlugInName
        {
            get { return typeof(TSelf).GetAttributeName<EventBrokerPlugInCheckOperationAttribute>(); }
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
        /// Creates a check operation from its factory information.
        /// </summary>
        /// <param name="factoryInformation">The check operation factory information.</param>
        /// <returns>A new check operation.</returns>
        public abstract ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation);
    }
}
