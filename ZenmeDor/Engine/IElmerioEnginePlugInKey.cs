namespace ZenmeDor
{
    /// <summary>
    /// This interface identifies a plug-in hosted by the Elmerio engine.
    /// </summary>
    public interface IElmerioEnginePlugInKey : IPlugInKey
    {
        /// <summary>
        /// This property returns the name of the plug-in.
        /// </summary>
        string Name
        {
            get;
        }
    }
}
