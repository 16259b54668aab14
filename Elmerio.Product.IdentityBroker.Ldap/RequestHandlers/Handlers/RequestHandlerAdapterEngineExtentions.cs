/*
 * Finds the adapter whose configured container name equals the DN's container name. It returns
 * null when none matches and throws if several match.
 */
using System.Linq;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.RequestHandlers.Handlers
{
    public static class RequestHandlerAdapterEngineExtentions
    {
        public static IOperationalAdapter AdapterByDn(this IAdapterEngine adapterEngine, IDistinguishedName dn)
        {
            return
                adapterEngine.AdapterRepository.GetAdapters()
                    .SingleOrDefault(adapter => adapter.Configuration.ContainerName == dn.GetContainerName());
        }
    }
}
