namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A server side error answered by the Identity Broker API.
    /// </summary>
    public class ApiException : ZenmeDor.Client.SwaggerException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApiException"/> class.
        /// </summary>
        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response == null ? "(null)" : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), statusCode, response, innerException)
        {
            Headers = headers;
        }

        /// <summary>
        /// Gets the headers of the answer.
        /// </summary>
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }
    }
}
