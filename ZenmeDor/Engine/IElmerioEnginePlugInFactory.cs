namespace ZenmeDor
{
    /// <summary>
    /// This interface creates a plug-in of the Elmerio engine.
    /// </summary>
    public interface IElmerioEnginePlugInFactory :
        IDependencyPlugInFactory<IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation, IElmerioEnginePlugInKey>
    {
    }
}
