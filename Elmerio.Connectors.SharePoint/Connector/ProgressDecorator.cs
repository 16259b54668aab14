namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// Reports progress to an inner progress and to an action.
    /// </summary>
    /// <typeparam name="T">The progress value.</typeparam>
    public class ProgressDecorator<T> : IProgress<T>
    {
        private readonly IProgress<T> _Inner;

        private readonly Action<T> _Action;

        /// <summary>Initializes a new instance of the <see cref="ProgressDecorator{T}"/> class.</summary>
        /// <param name="inner">The progress decorated, or null.</param>
        /// <param name="action">The action run on each report.</param>
        public ProgressDecorator(IProgress<T> inner, Action<T> action)
        {
            if (action == null) throw new ArgumentNullException("action");
            _Inner = inner;
            _Action = action;
        }

        /// <inheritdoc />
        public void Report(T value)
        {
            if (_Inner != null)
            {
                _Inner.Report(value);
            }

            _Action(value);
        }
    }
}
