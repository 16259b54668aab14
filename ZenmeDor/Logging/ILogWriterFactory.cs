namespace ZenmeDor
{
    using System.Xml.Linq;

    /// <summary>
    /// This interface creates log writers from their XML configuration.
    /// </summary>
    public interface ILogWriterFactory : IPlugInFactory<ILogWriter, XElement>
    {
    }
}
