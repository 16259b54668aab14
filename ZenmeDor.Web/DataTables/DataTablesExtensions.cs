namespace ZenmeDor.Web
{
    using System;
    using System.Web;

    /// <summary>
    /// DataTables helpers on the request context.
    /// </summary>
    public static class DataTablesExtensions
    {
        /// <summary>
        /// Gets the echo number (sEcho) a DataTables request sent, to return with its answer.
        /// </summary>
        /// <param name="httpContext">The request context.</param>
        /// <returns>The echo number; 0 when the request has none.</returns>
        public static int GetDataTablesEcho(this HttpContextBase httpContext)
        {
            if (httpContext == null)
            {
                throw new ArgumentNullException("httpContext");
            }

            return DataTablesInformationFactory.ReadInt(httpContext.Request.Params, "sEcho", 0);
        }
    }
}
