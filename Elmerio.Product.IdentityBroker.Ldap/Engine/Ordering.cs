using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using ZenmeDor.IO;

namespace ZenmeDor.Linq
{
    /// <summary>Ascending or descending.</summary>
    public enum Ordering
    {
        /// <summary>Ascending.</summary>
        Ascending,
        /// <summary>Descending.</summary>
        Descending
    }
}
