namespace ZenmeDor
{
    using System.IO;

    /// <summary>
    /// This interface opens a stream from a name.
    /// </summary>
    public interface IStreamFactory : IPlugInFactory<Stream, string>
    {
    }

    /// <summary>
    /// This interface creates a text writer over a stream.
    /// </summary>
    public interface ITextWriterFactory : IPlugInFactory<TextWriter, Stream>
    {
    }
}
