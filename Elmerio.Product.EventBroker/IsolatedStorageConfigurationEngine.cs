/*
 * Keeps every engine's XML configuration in one Configs.xml document in isolated storage. The
 * document is loaded once at construction, or started as an empty configurations root, and is
 * rewritten whole on each save. Each engine's entry is a configuration element carrying the engine
 * name and a time attribute, wrapping a copy of that engine's root element. Retrieval runs under a
 * per-engine reader lock and prefers a same-named file in the extensibility directory when that
 * file is not older than the stored time, copying it into isolated storage under an upgraded
 * writer lock. _DocumentLock guards the shared in-memory document across all engines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class IsolatedStorageConfigurationEngine : ConfigurationEngineBase
    {
        /// <summary>
        /// In-memory mirror of Configs.xml; every read or change happens under _DocumentLock, and
        /// SaveConfiguration writes the whole document back.
        /// </summary>
        private readonly XDocument _ConfigurationDocument;
        private readonly IsolatedStorageFile _File;
        private readonly object _DocumentLock = new object();

        public IsolatedStorageConfigurationEngine(INotificationMessageService messageService, IScheduleComposite scheduler, IsolatedStorageFile file, FileSystemInfo executingAssemblyPath)
            :base(messageService, scheduler, executingAssemblyPath)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            _File = file;
            // Without an existing Configs.xml, nothing is written to storage until the first save.
            if (_File.GetFileNames(ConfigsFileName).Any())
            {
                using (IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(ConfigsFileName, FileMode.Open, _File))
                using (StreamReader readerStream = new StreamReader(fileStream))
                {
                    _ConfigurationDocument = XDocument.Load(readerStream);
                }
            }
            else
            {
                _ConfigurationDocument = new XDocument(new XElement(ConfigsElementName));
            }
        }

        public override XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile)
        {
            // When neither a stored entry nor a simple file exists, this callback throws a
            // bad-configuration exception instead of returning a value.
            return RetrieveConfigurationWithLocks(configurationFile, engine, () => { throw GetBadConfigurationException(engine, MissingConfigurationMessage); });
        }

        public override XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile, XDocument defaultConfiguration)
        {
            // Same path, but a missing configuration yields the caller's default, which is
            // returned without being saved.
            return RetrieveConfigurationWithLocks(configurationFile, engine, () => defaultConfiguration);
        }

        protected override bool ConfigurationExists(IElmerioEnginePlugInKey engine)
        {
            lock (_DocumentLock)
            {
                return GetMatchingConfigurationElements(engine).Any();
            }
        }

        private XDocument RetrieveConfigurationWithLocks(FileSystemInfo configurationFile, IElmerioEnginePlugInKey engine, Func<XDocument> missingFunction)
        {
            if (configurationFile == null)
            {
                throw new ArgumentNullException("configurationFile");
            }
            if (engine == null)
            {
                throw new ArgumentNullException("engine");
            }
            if (missingFunction == null)
            {
                throw new ArgumentNullException("missingFunction");
            }
            XDocument configuration = null;
            // The reader lock is keyed by engine, so different engines can be retrieved
            // concurrently, and LockTime bounds the wait.
            Lock.RunWithReaderLock(engine, LockTime, readerWriterLock =>
            {
                // Only the name of configurationFile is used; its directory is replaced by the
                // extensibility directory.
                FileInfo simpleConfigurationFile = new FileInfo(Path.Combine(ExtensbilityDirectory.FullName, configurationFile.Name));
                bool serviceConfigExists = ConfigurationExists(engine);
                bool simpleConfigExists = simpleConfigurationFile.Exists;
                if (!serviceConfigExists && !simpleConfigExists)
                {
                    configuration = missingFunction();
                    return;
                }

                // Returns MinValue when no stored entry exists, so any existing simple file wins
                // the comparison below.
                DateTime isolatedStorageTime = GetIsolatedStorageDateTime(engine);
                // Stored time 10:00 and file written 09:00 reads the stored entry, while a file
                // written 11:00 is imported. Equal times also import the file. If the file is
                // absent, the earlier check guarantees a stored entry exists.
                if (!simpleConfigExists || (simpleConfigurationFile.LastWriteTimeUtc < isolatedStorageTime))
                {
                    configuration = ReadConfiguration(engine);
                }
                else
                {
                    //if the simple config file is newer than the isolated storage file, save it directly into isolated storage
                    using (Stream simpleConfigurationFileStream = simpleConfigurationFile.OpenRead())
                    {
                        XDocument simpleConfig = ReadConfiguration(simpleConfigurationFileStream);
                        // An upgrade is needed because saving changes and rewrites storage; the
                        // finally downgrade returns to the reader lock that RunWithReaderLock
                        // holds.
                        LockCookie writerLockCookie = readerWriterLock.UpgradeToWriterLock(LockTime);
                        try
                        {
                            // The time saved is the previous stored timestamp (or MinValue), not
                            // the file's LastWriteTimeUtc.
                            SaveConfiguration(simpleConfig, isolatedStorageTime, engine);
                        }
                        finally
                        {
                            readerWriterLock.DowngradeFromWriterLock(ref writerLockCookie);
                        }
                        configuration = simpleConfig;
                    }
                }
            });
            return configuration;
        }

        protected override XDocument ReadConfiguration(IElmerioEnginePlugInKey engine)
        {
            lock (_DocumentLock)
            {
                // First() throws InvalidOperationException if there is no entry or it has no
                // child. A copy of the stored root is returned, so callers cannot change the
                // shared document.
                XElement configurationElement = GetMatchingConfigurationElements(engine).First();
                return new XDocument(new XElement(configurationElement.Elements().First()));
            }
        }

        private IEnumerable<XElement> GetMatchingConfigurationElements(IElmerioEnginePlugInKey engine)
        {
            // Compares the engine attribute as a string; entries lacking the attribute cast to
            // null and never match. Callers hold _DocumentLock while enumerating.
            return _ConfigurationDocument.Root.Elements(ConfigurationElementName).Where(configElement => (string) configElement.Attribute(EngineAttributeName) == GetEngineName(engine));
        }

        private static XDocument ReadConfiguration(Stream fileStream)
        {
            // Disposing the reader also closes the passed stream.
            using (StreamReader reader = new StreamReader(fileStream))
            {
                return XDocument.Load(reader);
            }
        }

        protected override void SaveConfiguration(XDocument configuration, DateTime time, IElmerioEnginePlugInKey engineKey)
        {
            // Checked before locking, so a rootless document fails without touching stored
            // entries.
            if (configuration.Root == null)
            {
                throw GetBadConfigurationException(engineKey, MissingRootNodeMessage);
            }
            
            lock (_DocumentLock)
            {
                // Removing before adding keeps one entry per engine. Monitor locks are reentrant,
                // so ConfigurationExists can take _DocumentLock again here.
                if (ConfigurationExists(engineKey))
                {
                    RemoveConfigurationFromIsolation(engineKey);
                }
                // Copying configuration.Root keeps later changes to the caller's document out of
                // the stored one.
                _ConfigurationDocument.Root.Add(new XElement(ConfigurationElementName, new XAttribute(EngineAttributeName, GetEngineName(engineKey)), new XAttribute(EngineConfigurationTimeAttributeName, time), new XElement(configuration.Root)));
                // FileMode.Create truncates, so the file always holds exactly the current
                // document.
                using (IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream(ConfigsFileName, FileMode.Create, _File))
                using (StreamWriter writerStream = new StreamWriter(fileStream))
                {
                    _ConfigurationDocument.Save(writerStream);
                }
            }
        }

        private void RemoveConfigurationFromIsolation(IElmerioEnginePlugInKey key)
        {
            // Only the first match is removed; saves through this class never leave two entries
            // for one engine.
            XElement configurationElement = GetMatchingConfigurationElements(key).FirstOrDefault();
            if (configurationElement != null)
            {
                configurationElement.Remove();
            }
        }

        private DateTime GetIsolatedStorageDateTime(IElmerioEnginePlugInKey engine)
        {
            XElement configuration;
            // The lock covers only the lookup; the attribute is read after release.
            lock (_DocumentLock)
            {
                configuration = GetMatchingConfigurationElements(engine).FirstOrDefault();
            }
            DateTime dateTime = DateTime.MinValue;
            if (configuration != null)
            {
                // The explicit cast throws if the time attribute is missing or not a parseable
                // date.
                dateTime = (DateTime) configuration.Attribute(EngineConfigurationTimeAttributeName);
            }
            return dateTime;
        }
        /// <summary>
        /// These names fix the stored layout: a configurations root holding configuration elements
        /// with engine and time attributes.
        /// </summary>
        private const string ConfigsFileName = "Configs.xml";
        private static readonly XName ConfigsElementName = "configurations";
        private static readonly XName ConfigurationElementName = "configuration";
        private static readonly XName EngineAttributeName = "engine";
        private static readonly XName EngineConfigurationTimeAttributeName = "time";
    }
}
