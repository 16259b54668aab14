namespace ZenmeDor.Client
{
    using System;

    /// <summary>
    /// A server side error answered by a generated API client (the older name of the clients' exception).
    /// </summary>
    public class SwaggerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwaggerException"/> class.
        /// </summary>
        public SwaggerException(string message, int statusCode, string response, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }

        /// <summary>
        /// Gets the HTTP status code of the answer.
        /// </summary>
        public int StatusCode { get; private set; }

        /// <summary>
        /// Gets the body of the answer.
        /// </summary>
        public string Response { get; private set; }
    }

    /// <summary>
    /// The error the server gave in the body of a failed answer.
    /// </summary>
    public class SwaggerExceptionData
    {
        /// <summary>
        /// Gets or sets the server's message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the HTTP status code of the answer.
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// The server's message, or the status when the server gave none.
        /// </summary>
        public string FormattedMessage()
        {
            return string.IsNullOrWhiteSpace(Message) ? "Status " + StatusCode : Message.Trim();
        }
    }
}

namespace Elmerio.Connect.Web.Client
{
    using System;
    using ZenmeDor.Client;

    /// <summary>
    /// Reads the error out of a <see cref="SwaggerException"/>.
    /// </summary>
    public static class SwaggerExceptionExtensions
    {
        /// <summary>
        /// The server's error from the body of the failed answer.
        /// </summary>
        public static SwaggerExceptionData GetExceptionData(this SwaggerException exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            return new SwaggerExceptionData { Message = exception.Response, StatusCode = exception.StatusCode };
        }
    }
}
