namespace ZenmeDor.IO
{
    /// <summary>
    /// A value in generalized time.
    /// </summary>
    public interface ILDIFGeneralizedTimeValueSpec : ILDIFValueSpec
    {
    }
}
