namespace ZenmeDor.Web
{
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Routing;

    /// <summary>
    /// A stream with the content type it is served as.
    /// </summary>
    public class ContentTypeStream
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContentTypeStream"/> class.
        /// </summary>
        public ContentTypeStream(string contentType, Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            ContentType = contentType;
            Stream = stream;
        }

        /// <summary>
        /// Gets the content type.
        /// </summary>
        public string ContentType { get; private set; }

        /// <summary>
        /// Gets the stream.
        /// </summary>
        public Stream Stream { get; private set; }
    }

    /// <summary>
    /// Serves the stream a function returns for the request (images held by the service).
    /// </summary>
    public class StreamImageRouteHandler : IRouteHandler, IHttpHandler
    {
        private readonly Func<HttpContext, ContentTypeStream> _RetrieveStream;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamImageRouteHandler"/> class.
        /// </summary>
        /// <param name="retrieveStream">Gives the stream of a request.</param>
        public StreamImageRouteHandler(Func<HttpContext, ContentTypeStream> retrieveStream)
        {
            if (retrieveStream == null)
            {
                throw new ArgumentNullException("retrieveStream");
            }

            _RetrieveStream = retrieveStream;
        }

        /// <inheritdoc/>
        public bool IsReusable
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        /// <inheritdoc/>
        public void ProcessRequest(HttpContext context)
        {
            var image = _RetrieveStream(context);
            using (image.Stream)
            {
                context.Response.ContentType = image.ContentType ?? "application/octet-stream";
                image.Stream.CopyTo(context.Response.OutputStream);
            }
        }
    }
}
