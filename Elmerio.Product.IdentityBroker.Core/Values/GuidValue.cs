using System;

namespace ZenmeDor.Value
{
    /// <summary>A GUID value.</summary>
    public class GuidValue : ValueBase<Guid>
    {
        /// <summary>Creates the value.</summary>
        public GuidValue(Guid value) : base(value, ZenmeDor.ValueType.Guid) { }
    }
}
