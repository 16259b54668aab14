namespace ZenmeDor
{
    /// <summary>
    /// This interface is a list of engine plug-in factories that acts as one factory.
    /// </summary>
    public interface IElmerioEnginePlugInFactoryComposite :
        IPlugInFactoryComposite<IElmerioEnginePlugInFactory, IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation>,
        IElmerioEnginePlugInFactory
    {
    }
}
