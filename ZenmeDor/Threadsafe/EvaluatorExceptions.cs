namespace ZenmeDor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception wraps an exception thrown on a worker thread while a visitor evaluated items.
    /// </summary>
    [Serializable]
    public class EvaluatorVisitorException : ElmerioException
    {
        private const string MessageText = "An item evaluated on a worker thread threw an exception.";

        /// <summary>
        /// This constructor initializes a new instance wrapping the worker thread's exception.
        /// </summary>
        /// <param name="innerException">The exception thrown on the worker thread.</param>
        public EvaluatorVisitorException(Exception innerException)
            : base(MessageText, innerException)
        {
        }

        /// <summary>
        /// This constructor initializes a new instance from serialized data.
        /// </summary>
        /// <param name="info">The serialized data.</param>
        /// <param name="context">The context of the source.</param>
        protected EvaluatorVisitorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace ZenmeDor.Threadsafe
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception wraps an exception thrown on the worker thread that evaluated a sequence.
    /// </summary>
    [Serializable]
    public class EvaluateWorkerThreadException : ElmerioException
    {
        private const string MessageText = "The sequence evaluated on a worker thread threw an exception.";

        /// <summary>
        /// This constructor initializes a new instance wrapping the worker thread's exception.
        /// </summary>
        /// <param name="innerException">The exception thrown on the worker thread.</param>
        public EvaluateWorkerThreadException(Exception innerException)
            : base(MessageText, innerException)
        {
        }

        /// <summary>
        /// This constructor initializes a new instance from serialized data.
        /// </summary>
        /// <param name="info">The serialized data.</param>
        /// <param name="context">The context of the source.</param>
        protected EvaluateWorkerThreadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
