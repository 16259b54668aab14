/*
 * An ordered, plain list of log writers that also implements ILogWriterCollection.
 */
namespace ZenmeDor
{
    using System.Collections.ObjectModel;

    public class LogWriterCollection : Collection<ILogWriter>, ILogWriterCollection
    {
    }
}
