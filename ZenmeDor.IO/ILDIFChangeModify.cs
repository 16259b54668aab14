namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;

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
