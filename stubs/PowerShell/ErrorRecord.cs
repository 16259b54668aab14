// Stand-in for System.Management.Automation.ErrorRecord and RuntimeException of Windows PowerShell.
namespace System.Management.Automation
{
    /// <summary>
    /// An error kept in a runspace's $error list.
    /// </summary>
    public class ErrorRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorRecord"/> class.
        /// </summary>
        /// <param name="exception">The exception the error carries.</param>
        public ErrorRecord(Exception exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            Exception = exception;
        }

        /// <summary>
        /// Gets the exception the error carries.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Returns the message of the error.
        /// </summary>
        /// <returns>The message of the error.</returns>
        public override string ToString()
        {
            return Exception.Message;
        }
    }

    /// <summary>
    /// A terminating error of a pipeline.
    /// </summary>
    public class RuntimeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeException"/> class.
        /// </summary>
        /// <param name="message">The message of the error.</param>
        public RuntimeException(string message)
            : base(message)
        {
        }
    }
}
