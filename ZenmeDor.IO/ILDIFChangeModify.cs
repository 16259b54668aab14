namespace ZenmeDor.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// A "changetype: modify" record.
    /// </summary>
    public interface ILDIFChangeModify : ILDIFChangeRecord
    {
        /// <summary>
        /// Gets the attribute changes.
        /// </summary>
        IEnumerable<ILDIFModSpec> Modifiers { get; }
    }
}
