/*
 * Exercises the CSV logging stack. One test builds a composite, filter and CSV writer chain from
 * XML; one checks daily file rollover and pruning; one counts and reads today's file from several
 * threads at once; two check how the CSV reader handles quotes and trailing empty fields. Each
 * test instance creates its own GUID-named temp directory in a field initializer and deletes it
 * recursively in Dispose. Because xUnit creates a new instance per test and disposes it
 * afterwards, checks such as Assert.Single over the directory see only that test's files.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using ZenmeDor;

namespace Security.Tests.Framework
{
    /// <summary>
    /// Log writers built from configuration: a composite over a severity filter over a CSV file.
    /// </summary>
    public class LogWriterTests : IDisposable
    {
        private readonly DirectoryInfo _LogDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            // The delete is recursive because the writers leave their CSV files inside the
            // directory.
            _LogDirectory.Delete(true);
        }

        [Fact]
        public void ConfiguredCompositeWritesOnlyFilteredEntriesToTheCsvFile()
        {
            // The nesting mirrors the writer chain: the composite holds the filter decorator,
            // whose logFilter child sets a Critical severity and whose inner LogWriter child
            // writes CSV files with the prefix "test" into the temp directory.
            var configuration = new XElement("LogWriter", new XAttribute("name", "LogWriterComposite"),
                new XElement("LogWriter", new XAttribute("name", "LogWriterFilterDecorator"),
                    new XElement("logFilter", new XAttribute("name", "Severity"), new XAttribute("severity", "Critical")),
                    new XElement("LogWriter", new XAttribute("name", "CSV"), new XAttribute("directory", _LogDirectory.FullName), new XAttribute("prefix", "test"))));

            // The using block ends before the directory is read, so the file is inspected only
            // after the writer has been disposed.
            using (ILogWriter writer = new LogWriterGenerator(new LogEntryFilterGenerator()).CreateComponent(configuration))
            {
                // This message holds a comma and embedded quotes, so the CSV writer has to escape
                // it to keep it as one field.
                writer.WriteLogEntry(new LogEntry(DateTime.UtcNow, "Tests", "Module", SeverityType.Critical, "kept, \"quoted\"", LoggingLevel.Normal));
                // An Informational entry that the Critical filter is expected to drop.
                writer.WriteLogEntry(new LogEntry(DateTime.UtcNow, "Tests", "Module", SeverityType.Informational, "dropped", LoggingLevel.Normal));
            }

            FileInfo logFile = Assert.Single(_LogDirectory.GetFiles());
            // Blank lines are removed before the checks, so an empty trailing line cannot affect
            // them.
            string[] lines = File.ReadAllLines(logFile.FullName).Where(line => line.Length > 0).ToArray();
            Assert.StartsWith("test", logFile.Name);
            Assert.Contains(lines, line => line.Contains("Critical") && line.Contains("kept"));
            Assert.DoesNotContain(lines, line => line.Contains("dropped"));
        }

        [Fact]
        public void CsvWriterRollsToANewDailyFileAndPrunesFilesPastTheKeptDays()
        {
            // An old file with the same prefix, dated far outside the two-day window, which
            // pruning is expected to remove.
            File.WriteAllText(Path.Combine(_LogDirectory.FullName, "app20200101.csv"), "old");
            DateTime today = DateTime.UtcNow;
            // The writer keeps 2 days of files, which covers yesterday and today but not the 2020
            // file.
            var writer = new CsvLogWriter(_LogDirectory, "app", 2);

            // Writing yesterday's entry and then today's makes the writer move from one daily file
            // to the next; the checks below expect the completion line in yesterday's file.
            writer.WriteLogEntry(new LogEntry(today.AddDays(-1), "Tests", "Module", SeverityType.Error, "yesterday", LoggingLevel.Normal));
            writer.WriteLogEntry(new LogEntry(today, "Tests", "Module", SeverityType.Error, "today", LoggingLevel.Normal));

            // The dates are sorted before being compared, and the check requires exactly yesterday
            // and today, which also shows the 2020 file is gone.
            Assert.Equal(new[] { today.AddDays(-1).Date, today.Date }, writer.GetAvailableLogFileDates().OrderBy(date => date));
            string yesterdayLog = File.ReadAllText(writer.CreateFilePath(today.AddDays(-1)));
            Assert.Contains("yesterday", yesterdayLog);
            Assert.Contains("Log file completed.", yesterdayLog);
            Assert.Contains("today", File.ReadAllText(writer.CreateFilePath(today)));
        }

        [Fact]
        public void TodaysFileCountedWhileTheLogIsReadGivesEveryEntryToEach()
        {
            var writer = new CsvLogWriter(_LogDirectory, "app", 2);
            // Two hundred entries go into today's file before any reader opens it.
            for (int i = 0; i < 200; i++)
            {
                writer.WriteLogEntry(new LogEntry(DateTime.UtcNow, "Tests", "Module", SeverityType.Error, "entry " + i, LoggingLevel.Normal));
            }

            using (var log = new CsvLogReaderWriter(_LogDirectory, "app", 2))
            {
                // One count taken before the threads start is the value that every concurrent
                // result must match.
                int expected = log.FileLogCount(DateTime.UtcNow);
                var counts = new ConcurrentBag<int>();
                var errors = new ConcurrentBag<Exception>();
                // Four threads make 50 calls each: threads 0 and 2 count today's file, threads 1
                // and 3 enumerate the whole log, so counting and reading overlap on the same file.
                var threads = Enumerable.Range(0, 4).Select(t => new Thread(() =>
                {
                    for (int i = 0; i < 50; i++)
                    {
                        try
                        {
                            counts.Add(t % 2 == 0 ? log.FileLogCount(DateTime.UtcNow) : log.ReadLog().Count());
                        }
                        catch (Exception e)
                        {
                            // Exceptions are collected rather than thrown, because an exception on
                            // a worker thread would not fail the test by itself.
                            errors.Add(e);
                        }
                    }
                })).ToList();
                threads.ForEach(thread => thread.Start());
                threads.ForEach(thread => thread.Join());

                Assert.Empty(errors);
                // Every one of the 200 results must equal the count taken before the threads
                // started.
                Assert.All(counts, count => Assert.Equal(expected, count));
            }
        }

        [Fact]
        public void CsvEntryStartingWithAQuoteReadsBackWhole()
        {
            var writer = new CsvLogWriter(_LogDirectory, "app", 2);

            // The message begins with a quote, the case where a reader could take the whole field
            // as a quoted one and cut it short.
            writer.WriteLogEntry(new LogEntry(DateTime.UtcNow, "Tests", "Module", SeverityType.Error, "\"Quoted\" text", LoggingLevel.Normal));

            using (var reader = File.OpenText(Assert.Single(_LogDirectory.GetFiles()).FullName))
            {
                // Field index 5 of the last record is where this test expects the message, with
                // its quotes intact.
                Assert.Equal("\"Quoted\" text", new CsvEnumerable(reader).Last()[5]);
            }
        }

        [Fact]
        public void CsvReaderEndsARecordAtALineFeedAndKeepsATrailingEmptyField()
        {
            // The input uses bare line feeds, ends the second record with a comma and quotes the
            // only field of the third record.
            var records = new CsvEnumerable(new StringReader("a,b\nc,\n\"d\"\n")).ToArray();

            // The trailing comma gives "c" an empty second field, and the quotes around d are
            // removed.
            Assert.Equal(new[] { new[] { "a", "b" }, new[] { "c", "" }, new[] { "d" } }, records);
        }
    }
}
