namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.UI.WebControls;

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
