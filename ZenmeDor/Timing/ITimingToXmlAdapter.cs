namespace ZenmeDor.Extension
{
    using System.Xml.Linq;

    /// <summary>
    /// This interface writes a timing of one type to XML.
    /// </summary>
    /// <typeparam name="T">The type of timing the adapter writes.</typeparam>
    public interface ITimingToXmlAdapter<out T> : IValueAdapter<XElement, ITiming>
        where T : ITiming
    {
    }
}
