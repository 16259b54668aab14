namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// This interface creates a timing of a fixed kind.
    /// </summary>
    public interface ITimingConcreteFactory : IPlugInFactory<ITiming, bool>
    {
    }
}
