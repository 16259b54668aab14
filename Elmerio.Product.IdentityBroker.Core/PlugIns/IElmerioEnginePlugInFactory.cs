using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Creates a branded engine plug-in once its dependencies exist.</summary>
    public interface IElmerioEnginePlugInFactory<in TBranding> : IDependencyPlugInFactory<IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation<TBranding>, IElmerioEnginePlugInKey>
    {
        /// <summary>The plug-in's version.</summary>
        IPlugInVersion PlugInVersion { get; }
    }
}
