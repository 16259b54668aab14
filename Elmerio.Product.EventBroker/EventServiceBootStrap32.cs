/*
 * Entry point of the service process: it finds the directory of the running assembly and passes it
 * to a single EventBrokerService32 instance. ServiceBase.Run then dispatches service control
 * commands to that instance until the service stops.
 */
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public static class EventServiceBootStrap32
    {
        private static void Main()
        {
            var domainAssemblyLoader = new AppDomainAssemblyLoader("Elmerio.Product.EventBroker", Assembly.GetAssembly(typeof(EventBrokerService)));

            var executingLocation = Assembly.GetExecutingAssembly().Location;
            string fileLocation = Path.GetDirectoryName(executingLocation);
            var directoryInfo = new DirectoryInfo(fileLocation);

            var servicesToRun = new ServiceBase[] 
            { 
                new EventBrokerService32(directoryInfo) 
            };
            ServiceBase.Run(servicesToRun);
        }
    }
}
