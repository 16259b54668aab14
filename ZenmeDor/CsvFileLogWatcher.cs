/*
 * Parses log bytes supplied by the file-watching base class as CSV, wrapping them in an in-memory
 * stream for a CSV stream reader.
 */
using System.Collections.Generic;
using System.IO;

namespace ZenmeDor {

   public class CsvFileLogWatcher : FileBasedLogWatcher {
      public CsvFileLogWatcher(string fileName, ILogViewer logViewer) : base(fileName, logViewer) {
      }

      protected override IEnumerable<ILogEntry> GetEntriesFromBytes(byte[] p) {
         MemoryStream m = new MemoryStream(p);
         CsvStreamLogReader reader = new CsvStreamLogReader(m);
         return reader.ReadLog();
      }
   }
}
