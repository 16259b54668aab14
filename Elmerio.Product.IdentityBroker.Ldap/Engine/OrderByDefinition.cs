using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using ZenmeDor.IO;

namespace ZenmeDor.Linq
{
    /// <summary>One key of an ordering.</summary>
    public class OrderByDefinition<T>
    {
        /// <summary>Creates the definition.</summary>
        public OrderByDefinition(Expression<Func<T, object>> keySelector, Ordering ordering)
        {
            KeySelector = keySelector;
            Ordering = ordering;
        }

        /// <summary>The key.</summary>
        public Expression<Func<T, object>> KeySelector { get; private set; }

        /// <summary>The direction.</summary>
        public Ordering Ordering { get; private set; }
    }
}
