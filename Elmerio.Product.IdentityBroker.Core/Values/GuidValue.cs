using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ZenmeDor.Value
{
    /// <summary>A GUID value.</summary>
    public class GuidValue : ValueBase<Guid>
    {
        /// <summary>Creates the value.</summary>
        public GuidValue(Guid value) : base(value, ZenmeDor.ValueType.Guid) { }
    }
}
