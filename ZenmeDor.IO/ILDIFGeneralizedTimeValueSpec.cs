namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// A value in generalized time.
    /// </summary>
    public interface ILDIFGeneralizedTimeValueSpec : ILDIFValueSpec
    {
    }
}
