namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One component of a distinguished name, single or multi-part.
    /// </summary>
    public interface IDistinguishedNameComponentBase : IComparable<IDistinguishedNameComponentBase>
    {
    }
}
