// Stand-in for the exceptions of Microsoft.MetadirectoryServices (MIM ECMA2) that a management agent throws to tell
// the host why a call failed.
namespace Microsoft.MetadirectoryServices
{
    using System;

    /// <summary>
    /// A failure of the management agent that the host reports as an extension error.
    /// </summary>
    public class ExtensibleExtensionException : Exception
    {
        /// <summary>
        /// Initialises the exception with a message.
        /// </summary>
        public ExtensibleExtensionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initialises the exception with a message and its cause.
        /// </summary>
        public ExtensibleExtensionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The connected system cannot be reached; the host may retry the run.
    /// </summary>
    public class ServerDownException : Exception
    {
        /// <summary>
        /// Initialises the exception with a message and its cause.
        /// </summary>
        public ServerDownException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The connected system refused the credentials.
    /// </summary>
    public class BadServerCredentialsException : Exception
    {
        /// <summary>
        /// Initialises the exception with a message and its cause.
        /// </summary>
        public BadServerCredentialsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// An object the management agent needs does not exist in the connected system.
    /// </summary>
    public class ObjectNotFoundException : Exception
    {
        /// <summary>
        /// Initialises the exception with a message.
        /// </summary>
        public ObjectNotFoundException(string message)
            : base(message)
        {
        }
    }
}
