namespace ZenmeDor.Extension
{
    /// <summary>
    /// This interface creates a timing of a fixed kind.
    /// </summary>
    public interface ITimingConcreteFactory : IPlugInFactory<ITiming, bool>
    {
    }
}
