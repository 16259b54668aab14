using System.Collections.Generic;

namespace ZenmeDor.Value
{
    /// <summary>The members of a multi-value that callers use without its item type.</summary>
    public interface IMultiValue : IValue
    {
        /// <summary>The item values.</summary>
        IEnumerable<IValue> Values { get; }
    }
}
