using System.IO;
using System.Reflection;
using System.ServiceProcess;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public static class EventServiceBootStrap
    {
        private static void Main()
        {
            // This next instruction handles loading Assemblies in the Application Domain at Runtime from Resources.
            // It has to be the First instruction.
            // ReSharper disable UnusedVariable
            var appDomainAssemblyLoader = new AppDomainAssemblyLoader("Elmerio.Product.EventBroker", Assembly.GetExecutingAssembly());
            // ReSharper restore UnusedVariable
            var executingAssembly = Assembly.GetExecutingAssembly().Location;
            var assemblyPath = Path.GetDirectoryName(executingAssembly);
            var assemblyExecutionPath = new DirectoryInfo(assemblyPath);

            // Blocks until the service stops.
            ServiceBase.Run(new ServiceBase[] { new EventBrokerService(assemblyExecutionPath) });
        }
    }
}
