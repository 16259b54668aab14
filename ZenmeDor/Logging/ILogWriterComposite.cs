namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection of log writers that writes each entry to every writer it holds.
    /// </summary>
    public interface ILogWriterComposite : ILogWriter, ICollection<ILogWriter>
    {
    }
}
