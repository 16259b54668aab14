namespace ZenmeDor.IO
{
    /// <summary>
    /// A "changetype: delete" record.
    /// </summary>
    public interface ILDIFChangeDelete : ILDIFChangeRecord
    {
    }
}
