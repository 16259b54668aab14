namespace ZenmeDor.IO
{
    using System;

    /// <summary>
    /// One component of a distinguished name, single or multi-part.
    /// </summary>
    public interface IDistinguishedNameComponentBase : IComparable<IDistinguishedNameComponentBase>
    {
    }
}
