/*
 * Archives and then clears an agent's run history. Execute takes a cutoff date that lies a
 * configured number of days before the current UTC time. It fetches the run history for that date
 * from the agent, transforms it with an XSLT stylesheet into a new archive file, and only then
 * asks the agent to clear runs for the same date. The constructor sets every field, and Execute
 * only reads them.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Xsl;

    public class ClearRunHistoryPlugIn : IOperation, IDisposable
    {
        private const string FileDateFormat = "yyyy-MM-dd HHmmss";
        private const string DefaultXslFileName = "MIISRunHistory.xsl";

        private readonly string _ArchiveFileLocation;
        private readonly string _CustomXslFilePath;
        private readonly int? _DeleteRunsAfterDays;
        private readonly IFIMAgent _FIMAgent;

        public ClearRunHistoryPlugIn(int? deleteRunsAfterDays,
                                     string archiveFileLocation,
                                     string customXslFilePath,
                                     IFIMAgent fimAgent)
        {
            _DeleteRunsAfterDays = deleteRunsAfterDays;
            _ArchiveFileLocation = archiveFileLocation;
            _CustomXslFilePath = customXslFilePath;
            _FIMAgent = fimAgent;
        }

        public void Execute()
        {
            // The day count must have a value, because .Value throws InvalidOperationException
            // when it is null. For example, 30 gives the current UTC time minus 30 days.
            DateTime cutOffDate = DateTime.UtcNow.AddDays(-_DeleteRunsAfterDays.Value);

            XElement data = _FIMAgent.GetRunHistory(cutOffDate);

            TransformAndSaveRunHistory(data);
            // This runs only after the archive is written, so any exception while transforming or
            // saving leaves the runs uncleared.
            _FIMAgent.ClearRuns(cutOffDate);
        }

        private void TransformAndSaveRunHistory(XElement runHistory)
        {
            // A null history means the agent returned nothing, and the exception names the agent's
            // server.
            if (runHistory == null)
            {
                throw new ElmerioConfigurationException(string.Format(CultureInfo.CurrentCulture, ClearRunHistoryPlugInResources.RunHistoriesNotRetrievedExceptionMessage, _FIMAgent.ServerName));
            }

            var xslt = new XslCompiledTransform();

            XmlTextReader xslReader;
            // Only an exact match with the default name selects the embedded stylesheet resource.
            // Any other value must be the path of an existing file.
            if (_CustomXslFilePath == DefaultXslFileName)
            {
                xslReader = new XmlTextReader(new StringReader(ClearRunHistoryPlugInResources.MIISRunHistory));
            }
            else if (File.Exists(_CustomXslFilePath))
            {
                xslReader = new XmlTextReader(new FileStream(_CustomXslFilePath, FileMode.Open, FileAccess.Read));
            }
            else
            {
                throw new ElmerioConfigurationException(string.Format(ClearRunHistoryPlugInResources.CannotFindXSLStylesheetMessageTemplate, _CustomXslFilePath));
            }

            // With no resolver, external references in the stylesheet are not fetched when it
            // loads.
            xslReader.XmlResolver = null;
            xslt.Load(xslReader);

            string fileName =
                string.Format(ClearRunHistoryPlugInResources.RunHistoryFileNameTemplate,
                              DateTime.UtcNow.ToString(FileDateFormat));

            // CreateNew throws if the file already exists. Names differ only by the UTC second, so
            // two archives made in the same second collide.
            var writer = new XmlTextWriter(new StreamWriter(new FileStream(Path.Combine(_ArchiveFileLocation, fileName), FileMode.CreateNew)));

            xslt.Transform(runHistory.CreateReader(), writer);

            writer.Close();
            xslReader.Close();
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
