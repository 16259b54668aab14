namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This implements the <see cref="IDependencyPlugInGenerator{TKey,TInstance}"/> interface and acts as
    /// a plug-in generator capable of dependency resolution.
    /// </summary>
    /// <typeparam name="TPlugIn">This specifies the type of the plug-in instances that
    /// this generator is going to generate.</typeparam>
    /// <typeparam name="TFactory">This specifies the type of the factory
    /// instances that this generator is going to store and use to generate plug-in
    /// instances.</typeparam>
    /// <typeparam name="TFactoryInfo">This is the type of the information used by the
    /// factory instances to generate the plug-in instances.</typeparam>
    /// <typeparam name="TPlugInKey">This is the type of class used by the factories
    /// internally to generate the plug-ins.</typeparam>
    public class DependencyPlugInGenerator<TPlugIn, TFactory, TFactoryInfo, TPlugInKey> : 
        IDependencyPlugInGenerator<TPlugInKey, TPlugIn> 
        where TFactory : IDependencyPlugInFactory<TPlugIn, TFactoryInfo, TPlugInKey>
        where TFactoryInfo : IDependencyPlugInFactoryInformation<TPlugInKey, TPlugIn>
        where TPlugInKey : IPlugInKey
    {
        #region Fields

        /// <summary>
        /// This field stores a read-only view of the internal plug-in dictionary that
        /// stores all the plugs in this partial gereator.
        /// </summary>
        private readonly IDictionary<TPlugInKey, TPlugIn> _PlugInDictionary;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor creates a plug-in from each factory, in the order of their dependencies:
        /// a factory is called only once the plug-ins of all its dependencies exist, and it receives
        /// information made by <paramref name="informationFactory"/> from the plug-ins created so far.
        /// </summary>
        /// <param name="factories">This specifies the factories of the plug-ins to create.</param>
        /// <param name="informationFactory">This specifies the factory that makes the information
        /// handed to each factory from the dictionary of plug-ins created so far.</param>
        /// <exception cref="DependencyPlugInGeneratorException{TPlugInKey}">Thrown when a dependency
        /// has no factory, or when a plug-in could not be created (its factory threw or returned
        /// null, or its dependencies could never be met).</exception>
        public DependencyPlugInGenerator(
            IEnumerable<TFactory> factories, IPlugInFactory<TFactoryInfo, IDictionary<TPlugInKey, TPlugIn>> informationFactory)
        {
            if (factories == null)
            {
                throw new ArgumentNullException("factories");
            }

            if (informationFactory == null)
            {
                throw new ArgumentNullException("informationFactory");
            }

            // A Dictionary that is only ever added to enumerates in insertion order, so the
            // dictionary handed out lists the plug-ins in the order they were created.
            var plugIns = new Dictionary<TPlugInKey, TPlugIn>();
            var pending = new List<TFactory>(factories);
            var erroneous = new List<TPlugInKey>();
            var failed = new List<TFactory>();
            bool created = true;
            while (created && pending.Count > 0)
            {
                created = false;
                foreach (TFactory factory in pending.ToArray())
                {
                    IEnumerable<TPlugInKey> dependencies = factory.Dependencies ?? Enumerable.Empty<TPlugInKey>();
                    if (!dependencies.All(plugIns.ContainsKey))
                    {
                        continue;
                    }

                    pending.Remove(factory);
                    created = true;
                    TPlugIn plugIn;
                    try
                    {
                        plugIn = factory.CreateComponent(informationFactory.CreateComponent(plugIns));
                    }
                    catch (Exception)
                    {
                        plugIn = default(TPlugIn);
                    }

                    if (ReferenceEquals(plugIn, null))
                    {
                        erroneous.Add(factory.PlugInKey);
                        failed.Add(factory);
                    }
                    else
                    {
                        plugIns[factory.PlugInKey] = plugIn;
                    }
                }
            }

            // Whatever is left waits on a key that no factory provides, on a plug-in that failed,
            // or on a cycle of factories waiting for each other.
            var providedKeys = new HashSet<TPlugInKey>(pending.Concat(failed).Select(factory => factory.PlugInKey).Concat(plugIns.Keys));
            var missing = pending
                .SelectMany(factory => factory.Dependencies ?? Enumerable.Empty<TPlugInKey>())
                .Where(key => !providedKeys.Contains(key))
                .Distinct()
                .ToList();
            erroneous.AddRange(pending.Select(factory => factory.PlugInKey));
            if (missing.Count > 0 || erroneous.Count > 0)
            {
                throw new DependencyPlugInGeneratorException<TPlugInKey>(missing, erroneous);
            }

            this._PlugInDictionary = new ReadOnlyDictionaryDecorator<TPlugInKey, TPlugIn>(plugIns);
        }

        #endregion

        #region IDependencyPlugInGenerator<TPlugInKey,TPlugIn> Members

        /// <summary>
        /// This property returns a read-only view of the dictionary that stores all the
        /// plug-ins the generator has available to it.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.Collections.Generic.IDictionary`2"/>
        /// of all the plug-ins stored by the underlying generator.</value>
        public IDictionary<TPlugInKey, TPlugIn> PlugIns
        {
            get
            {
                // The stored dictionary is handed out as it is, with no copy or wrapper made here,
                // so callers see the same instance the generator holds.
                return this._PlugInDictionary;
            }
        }

        #endregion
    }
}
