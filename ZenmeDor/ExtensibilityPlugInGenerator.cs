namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Xml.XPath;

    /// <summary>
    /// This class implements the <see cref="T:IExtensibilityPlugInGenerator{TKey,TFactory,TPlugIn,TFactoryInfo}"/>.
    /// It builds the plug-ins based on the extensibility configuration file.
    /// </summary>
    /// <typeparam name="TFactory">
    /// This specifies the type of the factory.
    /// </typeparam>
    /// <typeparam name="TPlugIn">
    /// This specifies the type of the plug-in.
    /// </typeparam>
    /// <typeparam name="TFactoryInfo">
    /// This specifies the type of the factory information.
    /// </typeparam>
    public class ExtensibilityPlugInGenerator<TFactory, TPlugIn, TFactoryInfo> :
        IExtensibilityPlugInGenerator<string, TFactory, TPlugIn, TFactoryInfo>
        where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
        #region Constants

        /// <summary>
        /// This constant stores the mask of the extensibility config files.
        /// </summary>
        public const string ExtensibilityPlugInConfigFileMask = @"*.extensibility.xml";

        /// <summary>
        /// This constant stores the name used in the extensibility config file to specify the name of the 
        /// extensibility plug-in to be used.
        /// </summary>
        public const string PlugInName = "name";

        /// <summary>
        /// This constant stores the xpath to the plug-in name in the extensibility config file.
        /// </summary>
        public const string PlugInXPath = @"/plugins/plugin";

        /// <summary>
        /// This constant stores the name used in the extensibility config file to specify the type name of the 
        /// extensibility plug-in to be used.
        /// </summary>
        public const string TypeAttribute = "type";

        #endregion

        #region Fields

        /// <summary>
        /// This field stores the factory dictionary.
        /// </summary>
        private readonly IDictionary<string, TFactory> _Factories;

        /// <summary>
        /// This field stores the plug in name value adapter. 
        /// </summary>
        private readonly IValueAdapter<string, TFactoryInfo> _NameValueAdapter;

        /// <summary>
        /// This field stores the read only view of the factory dictionary.
        /// </summary>
        private readonly IDictionary<string, TFactory> _ReadOnlyFactories;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="plugInExtensibilityDirectory">
        /// This specifies the plug-in extensibility directory to load. 
        /// </param>
        /// <param name="nameValueAdapter">This specifies the value adapter of the plug-in name.</param>
        public ExtensibilityPlugInGenerator(DirectoryInfo plugInExtensibilityDirectory, IValueAdapter<string, TFactoryInfo> nameValueAdapter)
        {
            // Both arguments are checked before the directory is read, so a bad adapter fails
            // before any file I/O.
            if (plugInExtensibilityDirectory == null)
            {
                throw new ArgumentNullException("plugInExtensibilityDirectory");
            }

            if (nameValueAdapter == null)
            {
                throw new ArgumentNullException("nameValueAdapter");
            }

            this._NameValueAdapter = nameValueAdapter;
            // Every plug-in file is read and every factory is instantiated right here in the
            // constructor, so any configuration or type error is thrown from it.
            this._Factories = new ExtensibilityPlugInDictionary<TFactory, TPlugIn, TFactoryInfo>(plugInExtensibilityDirectory); 
            
            // Callers get only the read-only decorator. The writable dictionary stays private,
            // which keeps the set fixed after loading.
            this._ReadOnlyFactories = new ReadOnlyDictionaryDecorator<string, TFactory>(this._Factories);
        }

        #endregion

        #region Implemented Interfaces

        #region IExtensibilityPlugInGenerator<string,TFactory,TPlugIn,TFactoryInfo>

        /// <summary>
        /// This property returns the factory dictionary.
        /// </summary>
        /// <value>This property returns a <see cref="T:System.Collections.Generic.IDictionary`2"/>
        /// that returns the dictionary of the factories.</value>
        public IDictionary<string, TFactory> FactoryDictionary
        {
            get
            {
                return this._ReadOnlyFactories;
            }
        }

        #endregion

        #region IPlugInFactory<TPlugIn,TFactoryInfo>

        /// <summary>
        /// This method takes the provided factory information and names the plug-in.
        /// It delegates the creation to the plug-in factory it has associated with selected name
        /// and then returns the factory result it has generated.
        /// </summary>
        /// <param name="factoryInformation">This specifies the factory information to be used 
        /// by the factory to determine the type of plug-in to build and build it.</param>
        /// <returns>
        /// This method returns the instantiated TPlugIn or the default TPlugIn if not plug-in
        /// was instantiated.
        /// </returns>
        public TPlugIn CreateComponent(TFactoryInfo factoryInformation)
        {
            // The adapter turns the factory information into a plug-in name. A null name would
            // make TryGetValue throw ArgumentNullException.
            string factoryName = this._NameValueAdapter.Transform(factoryInformation);
            TPlugIn plugIn = default(TPlugIn);
            TFactory factory;
            // An unknown name is not an error: the default TPlugIn is returned, which is null for
            // reference types.
            if (this._Factories.TryGetValue(factoryName, out factory))
            {
                plugIn = factory.CreateComponent(factoryInformation);
            }

            return plugIn;
        }

        #endregion

        #endregion
    }
}
