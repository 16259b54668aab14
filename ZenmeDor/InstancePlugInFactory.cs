namespace ZenmeDor
{
    /// <summary>
    /// This class specifies a plug-in generator that has exactly one instance that it creates.
    /// </summary>
    /// <typeparam name="TPlugIn">This specifies the type of the plug-in created and wrapped.</typeparam>
    /// <typeparam name="TFactoryInfo">This specifies the type of the factory information to use 
    /// to create the plug-in.</typeparam>
    public class InstancePlugInFactory<TPlugIn, TFactoryInfo> : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
        #region Fields

        /// <summary>
        /// This field holds the instance of the plug-in.
        /// </summary>
        private readonly TPlugIn _Instance;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="instance">This specifies the instance to create when required to do so.</param>
        public InstancePlugInFactory(TPlugIn instance)
        {
            // The instance is stored once and may be null; the factory never creates or copies
            // anything itself.
            this._Instance = instance;
        }

        #endregion

        #region Implemented Interfaces

        #region IPlugInFactory<TPlugIn,TFactoryInfo>

        /// <summary>
        /// This method returns the instance plug-in.
        /// </summary>
        /// <param name="factoryInformation">This specifies the factory information to use when creating
        /// the plug-in instance.</param>
        /// <returns>This method returns the <typeparamref name="TPlugIn"/> that was created. </returns>
        public TPlugIn CreateComponent(TFactoryInfo factoryInformation)
        {
            // The information argument is ignored, and every call returns the same object, so all
            // callers share its state.
            return this._Instance;
        }
        #endregion

        #endregion
    }
}
