/*
 * Stores each plug-in engine's configuration as an XML file in the Extensibility folder and copies
 * recently saved files into the backup folder under a UTC timestamp. SaveConfiguration writes the
 * file and queues the engine key. BackupConfiguration runs when the base class receives the backup
 * notification. It writes a timestamped copy of each queued engine's current file and then takes
 * that key off the queue. The base class wraps the read and save calls in per-key locks.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    ///   A <see cref="IConfigurationEngine"/> that saves configuration in the same folder as
    ///   the event broker extensibility plugins.
    /// </summary>
    public partial class AssemblyDirectoryConfigurationEngine
        : ConfigurationEngineBase
    {
        /// <summary>
        /// Keys saved since the last backup. Because it is a set, saving one engine many times
        /// between backups still yields a single backup file.
        /// </summary>
        private readonly HashSet<IElmerioEnginePlugInKey> ConfigurationToBackup = new HashSet<IElmerioEnginePlugInKey>();

        /// <summary>
        /// The name is the key type's full name plus a fixed suffix, so key type A.B.Key maps to
        /// "A.B.Key.extensibility.config.xml".
        /// </summary>
        private const string ConfigNameTemplate = "{0}.extensibility.config.xml";

        /// <summary>
        /// Engine name, an underscore, then the timestamp from BackupConfigTimestampFormat.
        /// </summary>
        private const string BackupConfigNameTemplate = "{0}_{1}.extensibility.config.xml";

        /// <summary>
        /// The format has one-second resolution and no colons. Two backups of the same engine
        /// within one second get the same name, and the second overwrites the first.
        /// </summary>
        private const string BackupConfigTimestampFormat = "yyyy-MM-dd_HH-mm-ss";

        public AssemblyDirectoryConfigurationEngine(
            INotificationMessageService messageService,
            IScheduleComposite scheduler,
            FileSystemInfo executingAssemblyPath
            ) 
            : base(messageService, scheduler, executingAssemblyPath)
        {
        }

        /// <summary>
        /// Backs up only the engines saved since the last run. An engine that was never saved, or
        /// was already backed up, is skipped.
        /// </summary>
        public override void BackupConfiguration()
        {
            // The backup folder is made on first use; Create does nothing when it exists.
            BackupDirectory.Create();

            // Iterates over a copy because the loop removes keys from the set, and changing a
            // HashSet while enumerating it would throw.
            foreach (IElmerioEnginePlugInKey engineKey in ConfigurationToBackup.ToList())
            {
                // Reads the file as it is on disk now, so the backup holds the latest saved
                // content.
                var configuration = ReadConfiguration(engineKey);
                var backupPath = GetBackupConfigFilePath(engineKey);
                // FileMode.Create truncates a backup file of the same name if one already exists.
                using (var backupFileStream = new FileStream(backupPath.FullName, FileMode.Create))
                using (var backupStreamWriter = new StreamWriter(backupFileStream))
                    configuration.Save(backupStreamWriter);

                // The key is removed only after its copy is written. If a read or write throws,
                // that key and any later ones stay queued for the next run.
                ConfigurationToBackup.Remove(engineKey);
            }
        }

        /// <inheritdoc />
        protected override bool ConfigurationExists(IElmerioEnginePlugInKey engine)
        {
            string engineName = GetEngineName(engine);
            // Builds the same path as GetConfigFilePath.
            var configFile = new FileInfo(Path.Combine(ExtensbilityDirectory.FullName, string.Format(ConfigNameTemplate, engineName)));
            return configFile.Exists;
        }

        /// <inheritdoc/>
        protected override XDocument ReadConfiguration(IElmerioEnginePlugInKey engine)
        {
            FileInfo configFile = GetConfigFilePath(engine);
            // XDocument.Load throws if the file is missing or is not well-formed XML.
            var config = XDocument.Load(configFile.FullName);

            return config;
        }

        /// <inheritdoc />
        protected override void SaveConfiguration(XDocument configuration, DateTime time, IElmerioEnginePlugInKey engineKey)
        {
            // The root is checked before the file is opened, so a rootless document never
            // truncates the existing file.
            if (configuration.Root == null)
                throw GetBadConfigurationException(engineKey, MissingRootNodeMessage);

            using (var fileStream = new FileStream(GetConfigFilePath(engineKey).FullName, FileMode.Create))
            using (var streamWriter = new StreamWriter(fileStream))
                configuration.Save(streamWriter);

            // Queues the engine so the next backup run copies this saved file.
            if (!ConfigurationToBackup.Contains(engineKey))
                ConfigurationToBackup.Add(engineKey);
        }

        private FileInfo GetConfigFilePath(IElmerioEnginePlugInKey engine)
        {
            string engineName = GetEngineName(engine);
            var configFile = new FileInfo(Path.Combine(ExtensbilityDirectory.FullName, string.Format(ConfigNameTemplate, engineName)));
            return configFile;
        }

        /// <summary>
        ///   Gets the path of the backup for the specified engine.
        /// </summary>
        /// <param name="engine"> The engine to get the backup path for. </param>
        /// <returns> The full path name to the backup file. </returns>
        private FileInfo GetBackupConfigFilePath(IElmerioEnginePlugInKey engine)
        {
            string engineName = GetEngineName(engine);

            // Uses the time of the backup run, not the time the configuration was saved.
            string timestamp = DateTime.UtcNow.ToString(BackupConfigTimestampFormat);

            var backupFile = new FileInfo(
                Path.Combine(BackupDirectory.FullName, string.Format(BackupConfigNameTemplate, engineName, timestamp))
            );

            return backupFile;
        }
    }
}
