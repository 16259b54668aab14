namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// A "changetype: delete" record.
    /// </summary>
    public interface ILDIFChangeDelete : ILDIFChangeRecord
    {
    }
}
