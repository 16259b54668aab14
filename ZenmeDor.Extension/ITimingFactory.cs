namespace ZenmeDor.Extension
{
    using System.Xml.Linq;

    /// <summary>
    /// Defines a generator that is establised to create instances of <see cref="ITiming" />.
    /// </summary>
    public interface ITimingFactory : IPlugInFactory<ITiming, XElement>
    {
    }
}
