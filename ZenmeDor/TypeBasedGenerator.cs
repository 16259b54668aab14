namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This class creates plug-ins by converting the factory information into the type of a generator,
    /// instantiating that generator and delegating the creation of the plug-in to it.
    /// </summary>
    /// <typeparam name="TGenerator">
    /// This specifies the type of the plug-in generator.
    /// </typeparam>
    /// <typeparam name="TPlugIn">
    /// This specifies the type of the plug-in.
    /// </typeparam>
    /// <typeparam name="TFactoryInformation">
    /// This specifies the type of the factory information.
    /// </typeparam>
    public class TypeBasedGenerator<TGenerator, TPlugIn, TFactoryInformation> : 
        IPlugInFactory<TPlugIn, TFactoryInformation> 
        where TGenerator : IPlugInFactory<TPlugIn, TFactoryInformation>
    {
        #region Fields

        /// <summary>
        /// This field stores the type converter.
        /// </summary>
        private readonly IValueAdapter<Type, TFactoryInformation> _TypeConverter;
        
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="typeConverter">This specifies the type converter to be used to generate the type to instantiate.</param>
        public TypeBasedGenerator(IValueAdapter<Type, TFactoryInformation> typeConverter)
        {
            if (typeConverter == null)
            {
                throw new ArgumentNullException("typeConverter");
            }

            this._TypeConverter = typeConverter;
        }
        #endregion

        #region Implemented Interfaces
        #region IPlugInFactory<TPlugIn,TFactoryInformation>
        /// <summary>
        /// This method implements the <see cref="IPlugInFactory{TPlugIn,TFactoryInformation}.CreateComponent"/> method.
        /// </summary>
        /// <param name="factoryInformation">
        /// This specifies the information to used to create the plug in.
        /// </param>
        /// <returns>
        /// This method returns the configured plug-in.
        /// </returns>
        public TPlugIn CreateComponent(TFactoryInformation factoryInformation)
        {
            // Null or default information is rejected up front with ArgumentOutOfRangeException,
            // before any type conversion is tried.
            if (object.Equals(factoryInformation, default(TFactoryInformation)))
            {
                throw new ArgumentOutOfRangeException("factoryInformation");
            }

            Type type = this._TypeConverter.Transform(factoryInformation);
            // A new generator is created on every call. The type needs a public parameterless
            // constructor and must implement TGenerator, otherwise the cast throws.
            var realGenerator = (TGenerator)Activator.CreateInstance(type);

            // The same information is passed on, so the created generator sees what was used to
            // choose its type.
            TPlugIn generator = realGenerator.CreateComponent(factoryInformation);

            return generator;
        }
        #endregion
        #endregion

    }

}
