using System;
using System.Linq.Expressions;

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
