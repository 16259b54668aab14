namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// This class provides a basis for implementing the IPlugInGenerator.
    /// It exposes the internal <see cref="FactoryDictionary"/> it uses to identify the 
    /// plug-in factories it uses in order to generator the plug-ins, so any 
    /// derived classes can register or deregister plug-in factories.
    /// </summary>
    /// <typeparam name="TKey">The type of key used to identify the factories.</typeparam>
    /// <typeparam name="TFactory">The type of plug-in factories the plug-in generator
    /// will build plug-ins with.</typeparam>
    /// <typeparam name="TPlugIn">The type of object returned from the 
    /// <see cref="M:ZenmeDor.PlugInGeneratorBase`4.CreateComponent(`3)"/> method.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of object containing the information used by the 
    /// <see cref="M:ZenmeDor.PlugInGeneratorBase`4.CreateComponent(`3)"/> method to identify and build 
    /// the <typeparamref name="TPlugIn"/> instance.</typeparam>
    public abstract class PlugInGeneratorBase<TKey, TFactory, TPlugIn, TFactoryInfo> : 
        IPlugInGenerator<TKey, TFactory, TPlugIn, TFactoryInfo>
        where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
        #region Fields

        /// <summary>
        /// This field holds the factories used by this plug-in generator to actually build the plug-ins.
        /// </summary>
        private readonly IDictionary<TKey, TFactory> _FactoryDictionary;

        /// <summary>
        /// This field stores the adapter used to convert the factory information to a factory key.
        /// </summary>
        private readonly IValueAdapter<TKey, TFactoryInfo> _ValueAdapter;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        /// <param name="valueAdapter">This specifies the value adapter used to convert the factory
        /// information to a factory key.</param>
        protected PlugInGeneratorBase(IValueAdapter<TKey, TFactoryInfo> valueAdapter)
        {
            // The adapter is required because CreateComponent always calls it to turn information
            // into a key.
            if (valueAdapter == null)
            {
                throw new ArgumentNullException("valueAdapter");
            }

            this._ValueAdapter = valueAdapter;
            // Each generator starts empty and owns its own dictionary. Derived classes must
            // register factories through FactoryDictionary before CreateComponent can find
            // anything.
            this._FactoryDictionary = new Dictionary<TKey, TFactory>();
        }

        #endregion

        #region Properties

        #region IPlugInGenerator<TKey,TFactory,TPlugIn,TFactoryInfo> Members

        /// <summary>
        /// This property exposes the factory value adapter to allow any derived classes to convert
        /// any factory information to the appropriate key.
        /// </summary>
        /// <value>This property returns the <see cref="T:ZenmeDor.IValueAdapter`2"/>
        /// used to convert the factory information into a key for the 
        /// <see cref="P:ZenmeDor.PlugInGeneratorBase`4.FactoryDictionary"/> property.</value>
        public IValueAdapter<TKey, TFactoryInfo> ValueKeyAdapter
        {
            get
            {
                return this._ValueAdapter;
            }
        }

        /// <summary>
        /// This property exposes the internal factory dictionary for any derived classes
        /// to regiter factories with.
        /// </summary>
        /// <value>This property returns the <see cref="T:System.Collections.Generic.IDictionary`2"/>
        /// of <typeparamref name="TKey"/>, <typeparamref name="TFactory"/>'s that are used by this 
        /// plug-in generator.</value>
        public IDictionary<TKey, TFactory> FactoryDictionary
        {
            get
            {
                // The writable dictionary itself is exposed, so anyone holding the generator can
                // add or remove factories, not only derived classes.
                return this._FactoryDictionary;
            }
        }
        #endregion

        #endregion

        #region Operations

        #region IPlugInFactory<TPlugIn,TFactoryInfo> Members

        /// <summary>
        /// This method uses the then converts the factory information to a key and uses it to
        /// determine the factory it should use to create the <typeparamref name="TPlugIn"/>.
        /// </summary>
        /// <param name="factoryInformation">This specifies the factory information
        /// to use to create the <typeparamref name="TPlugIn"/>.</param>
        /// <returns>This method returns the instance of <typeparamref name="TPlugIn"/> generated,
        /// if no factories are available to create the plug-in this method returns
        /// the default for the <typeparamref name="TPlugIn"/>.</returns>
        public virtual TPlugIn CreateComponent(TFactoryInfo factoryInformation)
        {
            // The key comes from the adapter on every call. A null key makes the Dictionary lookup
            // throw ArgumentNullException.
            TKey key = this._ValueAdapter.Transform(factoryInformation);
            TFactory factory;
            TPlugIn plugIn = default(TPlugIn);
            // A missing factory yields default(TPlugIn) rather than an exception; the caller
            // decides whether that counts as a failure.
            if (this.FactoryDictionary.TryGetValue(key, out factory))
            {
                plugIn = factory.CreateComponent(factoryInformation);
            }

            return plugIn;
        }
        #endregion
        #endregion
    }
}
