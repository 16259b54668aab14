/*
 * Copies the shipped Extensibility XML files into a fresh temporary service folder for each test,
 * then starts the service engine from that folder. One test checks that every engine initializes
 * and that the start ends in the licence refusal. The other builds the engine plug-ins in
 * dependency order and checks that order. xUnit creates a new instance for each test, so each test
 * gets its own folder, created by the field initializer and deleted in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Security.Tests.EventBroker
{
    /// <summary>
    /// The Event Broker service's start chain over the engine list and configuration files shipped beside the service.
    /// </summary>
    [Collection("EventBroker")]
    public class EventBrokerStartTests : IDisposable
    {
        /// <summary>
        /// The folder name is a GUID in "N" format (32 hex digits, no dashes), giving each test
        /// instance a folder of its own under the temp path.
        /// </summary>
        private readonly DirectoryInfo _ServiceDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

        public EventBrokerStartTests()
        {
            var extensibility = _ServiceDirectory.CreateSubdirectory("Extensibility");
            // Only the first Extensibility subfolder of the shipped service folder is copied, and
            // only its XML files. The engines are given _ServiceDirectory, so a test may edit
            // these copies without touching the shipped files.
            foreach (var file in EventBrokerBehindLicence.FindShippedServiceDirectory().GetDirectories("Extensibility")[0].GetFiles("*.xml"))
            {
                file.CopyTo(Path.Combine(extensibility.FullName, file.Name));
            }
        }

        public void Dispose()
        {
            // The recursive delete removes the copied files and anything the engines wrote under
            // the folder.
            _ServiceDirectory.Delete(true);
        }

        [Fact]
        public void EveryEngineInitializesAndTheStartEndsAtTheLicenceRefusal()
        {
            using (var engine = new EventBrokerServiceEngine(_ServiceDirectory))
            {
                engine.Initialize();

                // Initialize must succeed before Start is called. The start failure must wrap a
                // licence exception, so any other failure fails the test.
                var error = Assert.Throws<ElmerioServerStartException>(() => engine.Start());

                Assert.IsType<ElmerioLicenseException>(error.InnerException);
            }
        }

        [Fact]
        public void EnginesAreCreatedInDependencyOrder()
        {
            var scheduler = new ScheduleComposite();
            var messageService = new AsyncNotificationMessageServiceDecorator(new NotificationMessageService());
            var factories = new ElmerioEnginePlugInGenerator(_ServiceDirectory);

            // The generator resolves the engine factories against each other, using information
            // built from the same scheduler, message service and folder.
            var generator = new DependencyPlugInGenerator<IElmerioEnginePlugIn, IElmerioEnginePlugInFactory, IElmerioEnginePlugInFactoryInformation, IElmerioEnginePlugInKey>(
                factories, new ElmerioEnginePlugInFactoryInformationFactory(scheduler, messageService, _ServiceDirectory));

            // Each engine appears after the engines it depends on, ending with Event Broker. A
            // change to engine dependencies changes this expected array.
            Assert.Equal(
                new[] { "Configuration", "Stored Values", "Licensing", "Alerts", "Logging", "Groups", "Agents", "Operations", "Event Broker" },
                generator.PlugIns.Keys.Select(key => key.Name).ToArray());
            // The plug-ins made by the generator are not in a using block, so they are disposed
            // here explicitly.
            DisposeVisit.DisposeAll(generator.PlugIns.Values);
        }
    }
}
