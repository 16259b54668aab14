namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a list of factories that acts as one factory.
    /// </summary>
    /// <typeparam name="TFactory">The type of the factories held.</typeparam>
    /// <typeparam name="TPlugIn">The type of the plug-in created.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the plug-in.</typeparam>
    public interface IPlugInFactoryComposite<TFactory, TPlugIn, TFactoryInfo> : IList<TFactory>, IPlugInFactory<TPlugIn, TFactoryInfo>
        where TFactory : IPlugInFactory<TPlugIn, TFactoryInfo>
    {
    }
}
