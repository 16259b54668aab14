/*
 * Tests plug-in discovery in two ways. ExtensibilityPlugInDictionary reads an extensibility file
 * in a directory and maps each plugin name to a factory of the named type, rejecting types it
 * cannot find and entries that name no type. ExtensibilityPlugInGenerator instead finds factories
 * marked with an attribute derived from the plug-in factory attribute base, and picks one by the
 * name attribute of the configuration element. Each test works in its own temporary directory,
 * which Dispose deletes.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Xunit;
using ZenmeDor;

namespace Security.Tests.Framework
{
    /// <summary>
    /// Plug-in factories found from *.extensibility.xml files and from marker attributes.
    /// </summary>
    public class PlugInGenerationTests : IDisposable
    {
        private readonly DirectoryInfo _PlugInDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            _PlugInDirectory.Delete(true);
        }

        private void WritePlugIns(string plugIns)
        {
            // Wraps the given plugin elements in a plugins root and writes them under a file name
            // with the extensibility suffix.
            File.WriteAllText(Path.Combine(_PlugInDirectory.FullName, "writers.extensibility.xml"), "<plugins>" + plugIns + "</plugins>");
        }

        [Fact]
        public void ExtensibilityFileNamesTheFactoryTypes()
        {
            // The type is an assembly-qualified name; the dictionary creates that factory and
            // stores it under the key Csv.
            WritePlugIns("<plugin name='Csv' type='ZenmeDor.CsvLogWriterFactory, ZenmeDor'/>");

            var factories = new ExtensibilityPlugInDictionary<ILogWriterFactory, ILogWriter, XElement>(_PlugInDirectory);

            Assert.IsType<CsvLogWriterFactory>(Assert.Single(factories).Value);
            Assert.Equal("Csv", Assert.Single(factories).Key);
        }

        [Fact]
        public void UnknownFactoryTypeIsRejected()
        {
            WritePlugIns("<plugin name='Missing' type='ZenmeDor.NoSuchFactory, ZenmeDor'/>");

            // The type name is well formed but no such type exists, which raises the cannot-find
            // error rather than a configuration error.
            Assert.Throws<ExtensibilityPlugInCannotFindPlugInException>(() => new ExtensibilityPlugInDictionary<ILogWriterFactory, ILogWriter, XElement>(_PlugInDirectory));
        }

        [Fact]
        public void PlugInWithoutTypeIsRejected()
        {
            WritePlugIns("<plugin name='Csv'/>");

            // A plugin element with no type attribute is a configuration error, a different
            // failure from a type that cannot be found.
            Assert.Throws<ExtensibilityPlugInConfigurationException>(() => new ExtensibilityPlugInDictionary<ILogWriterFactory, ILogWriter, XElement>(_PlugInDirectory));
        }

        [Fact]
        public void MarkedFactoryIsFoundAndChosenByTheConfiguredName()
        {
            // The directory holds no extensibility file, so the marked factory below can only be
            // found through its attribute.
            var generator = new MarkedLogWriterGenerator(_PlugInDirectory);

            ILogWriter writer = generator.CreateComponent(new XElement("LogWriter", new XAttribute("name", "Marked")));

            Assert.IsType<MarkedLogWriter>(writer);
            // A name that no factory is marked with yields null rather than an exception.
            Assert.Null(generator.CreateComponent(new XElement("LogWriter", new XAttribute("name", "Other"))));
        }

        /// <summary>
        /// The name passed to the base constructor is the one a configuration's name attribute has
        /// to match.
        /// </summary>
        public sealed class MarkedLogWriterAttribute : ElmerioPlugInFactoryAttributeBase
        {
            public MarkedLogWriterAttribute(string plugInName) : base(plugInName)
            {
            }
        }

        [MarkedLogWriter("Marked")]
        public class MarkedLogWriterFactory : ILogWriterFactory
        {
            public ILogWriter CreateComponent(XElement factoryInformation) => new MarkedLogWriter();
        }

        public class MarkedLogWriter : ILogWriter
        {
            public void WriteLogEntry(ILogEntry logEntry)
            {
            }

            public void Dispose()
            {
            }
        }

        private class MarkedLogWriterGenerator : ExtensibilityPlugInGenerator<ILogWriterFactory, ILogWriter, XElement, MarkedLogWriterAttribute>
        {
            /// <summary>
            /// The adapter lets the generator read the plug-in name from an XElement configuration.
            /// </summary>
            public MarkedLogWriterGenerator(DirectoryInfo plugInDirectory) : base(plugInDirectory, new XElementAttributeAdapter())
            {
            }
        }
    }
}
