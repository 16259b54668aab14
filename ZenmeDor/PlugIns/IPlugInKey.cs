namespace ZenmeDor
{
    /// <summary>
    /// This interface marks a type used as the key identifying a plug-in.
    /// </summary>
    public interface IPlugInKey
    {
    }
}
