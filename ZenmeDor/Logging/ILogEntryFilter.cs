namespace ZenmeDor
{
    using System.Xml.Linq;

    /// <summary>
    /// This interface decides which log entries pass.
    /// </summary>
    public interface ILogEntryFilter : IFilter<ILogEntry>
    {
    }

    /// <summary>
    /// This interface creates log entry filters from their XML configuration.
    /// </summary>
    public interface ILogEntryFilterFactory : IPlugInFactory<ILogEntryFilter, XElement>
    {
    }
}
