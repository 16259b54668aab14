namespace ZenmeDor
{
    /// <summary>
    /// This interface creates plug-in instances from factory information.
    /// </summary>
    /// <typeparam name="TPlugIn">The type of the plug-in created.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the plug-in.</typeparam>
    public interface IPlugInFactory<out TPlugIn, in TFactoryInfo>
    {
        /// <summary>
        /// This method creates a plug-in from the specified information.
        /// </summary>
        /// <param name="factoryInformation">The information used to create the plug-in.</param>
        /// <returns>The plug-in created, or the default value when none could be created.</returns>
        TPlugIn CreateComponent(TFactoryInfo factoryInformation);
    }
}
