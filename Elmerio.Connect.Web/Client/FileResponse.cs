namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// A binary answer of the Identity Broker API (images): the open body stream with its headers.
    /// Disposing it closes the stream and the answer.
    /// </summary>
    public class FileResponse : IDisposable
    {
        private readonly IDisposable _Response;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileResponse"/> class.
        /// </summary>
        public FileResponse(IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, IDisposable response)
        {
            Headers = headers;
            Stream = stream;
            _Response = response;
        }

        /// <summary>
        /// Gets the response headers.
        /// </summary>
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; private set; }

        /// <summary>
        /// Gets the body stream.
        /// </summary>
        public Stream Stream { get; private set; }

        /// <inheritdoc/>
        public void Dispose()
        {
            if (Stream != null)
            {
                Stream.Dispose();
            }

            if (_Response != null)
            {
                _Response.Dispose();
            }
        }
    }
}
