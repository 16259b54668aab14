/*
 * Checks ElmerioEngine with recording factories that all write to one shared log list, so the
 * order of every creation and lifecycle call can be compared with one expected sequence. The
 * factory for Second depends on First but is listed first, so the order seen in the log comes from
 * the dependencies, not the array position. Each test instance gets its own temporary service
 * directory, deleted recursively in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZenmeDor;

namespace Security.Tests.Framework
{
    /// <summary>
    /// The engine builds its plug-ins in dependency order and runs their lifecycle in that order.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Created in the field initializer, so each test, run on a fresh instance, gets a new
        /// directory.
        /// </summary>
        private readonly DirectoryInfo _ServiceDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            _ServiceDirectory.Delete(true);
        }

        [Fact]
        public void PlugInsAreCreatedAndRunAfterTheirDependencies()
        {
            var log = new List<string>();
            // Holds the Second key with a dependency on First, and is passed to the engine before
            // the First factory.
            var first = new RecordingFactory(SecondKey.Instance, new IElmerioEnginePlugInKey[] { FirstKey.Instance }, log);
            var second = new RecordingFactory(FirstKey.Instance, null, log);

            using (var engine = new ElmerioEngine(new IElmerioEnginePlugInFactory[] { first, second }, _ServiceDirectory))
            {
                engine.Initialize();
                engine.Start();
                engine.Stop();
            }

            // First is created before Second, and Second sees First among the plug-ins already
            // built; Initialize, Start, Stop and Dispose then all run in that same order, so Stop
            // and Dispose are not reversed.
            Assert.Equal(new[] { "First:Create", "Second:Create(First)", "First:Initialize", "Second:Initialize", "First:Start", "Second:Start", "First:Stop", "Second:Stop", "First:Dispose", "Second:Dispose" }, log);
        }

        [Fact]
        public void MissingDependencyIsReported()
        {
            var log = new List<string>();
            var factory = new RecordingFactory(SecondKey.Instance, new IElmerioEnginePlugInKey[] { FirstKey.Instance }, log);

            // The constructor itself throws when First has no factory, and the exception lists the
            // missing key.
            var error = Assert.Throws<DependencyPlugInGeneratorException<IElmerioEnginePlugInKey>>(() => new ElmerioEngine(new IElmerioEnginePlugInFactory[] { factory }, _ServiceDirectory));

            Assert.Equal(new IElmerioEnginePlugInKey[] { FirstKey.Instance }, error.MissingDependencies.ToArray());
            // An empty log shows no CreateComponent ran before the missing dependency was
            // reported.
            Assert.Empty(log);
        }

        private class FirstKey : ElmerioEnginePlugInKeyBase<FirstKey>
        {
            public override string Name => "First";
        }

        private class SecondKey : ElmerioEnginePlugInKeyBase<SecondKey>
        {
            public override string Name => "Second";
        }

        private class RecordingFactory : IElmerioEnginePlugInFactory
        {
            private readonly List<string> _Log;

            public RecordingFactory(IElmerioEnginePlugInKey key, IEnumerable<IElmerioEnginePlugInKey> dependencies, List<string> log)
            {
                PlugInKey = key;
                Dependencies = dependencies;
                _Log = log;
            }

            public IElmerioEnginePlugInKey PlugInKey { get; }

            public IEnumerable<IElmerioEnginePlugInKey> Dependencies { get; }

            public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
            {
                // For a factory with dependencies, lists the names of the plug-ins already built,
                // e.g. "(First)"; a factory with null dependencies adds nothing.
                string seen = Dependencies == null ? string.Empty : "(" + string.Join(",", factoryInformation.PlugIns.Keys.Cast<IElmerioEnginePlugInKey>().Select(key => key.Name)) + ")";
                _Log.Add(PlugInKey.Name + ":Create" + seen);
                // The plug-in writes to the same log, so its lifecycle calls interleave with the
                // creation entries.
                return new RecordingPlugIn(PlugInKey.Name, _Log);
            }
        }

        private class RecordingPlugIn : IElmerioEnginePlugIn
        {
            private readonly string _Name;
            private readonly List<string> _Log;

            public RecordingPlugIn(string name, List<string> log)
            {
                _Name = name;
                _Log = log;
            }

            public void Initialize() => _Log.Add(_Name + ":Initialize");

            public void Start() => _Log.Add(_Name + ":Start");

            public void Stop() => _Log.Add(_Name + ":Stop");

            public void Dispose() => _Log.Add(_Name + ":Dispose");
        }
    }
}
