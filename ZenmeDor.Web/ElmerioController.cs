namespace ZenmeDor.Web
{
    using System;
    using Elmerio.Product.IdentityBroker;
    using System.Configuration;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;

    /// <summary>
    /// Base controller of the Elmerio web studios: gives controllers the API address, the branding and
    /// service client the controller factory hands over, caching control and remote-error handling.
    /// </summary>
    public abstract class ElmerioController : Controller
    {
        /// <summary>
        /// The TempData and ModelState key under which remote errors are reported to the views.
        /// </summary>
        public const string ErrorKey = "error";

        /// <summary>
        /// The appSetting holding the address of the product's web API.
        /// </summary>
        public const string ApiAddressSettingName = "apiAddress";

        /// <summary>
        /// The request this controller serves, kept to restore it where an asynchronous action
        /// resumes on a thread without it.
        /// </summary>
        private System.Web.HttpContext _RequestContext;

        /// <summary>
        /// Gets the address of the product's web API (appSetting <c>apiAddress</c>).
        /// </summary>
        public static string ApiAddress
        {
            get { return ConfigurationManager.AppSettings[ApiAddressSettingName]; }
        }

        /// <summary>
        /// Gets or sets the product branding.
        /// </summary>
        public IElmerioBranding Branding { get; set; }

        /// <summary>
        /// Gets or sets the address of the product's service endpoint.
        /// </summary>
        public string ServiceAddress { get; set; }

        /// <summary>
        /// Gets or sets the product's service client.
        /// </summary>
        public object Client { get; set; }

        /// <summary>
        /// Runs after the factory has set <see cref="Branding"/>, <see cref="ServiceAddress"/> and
        /// <see cref="Client"/>.
        /// </summary>
        [NonAction]
        public virtual void Initialize()
        {
        }

        /// <inheritdoc/>
        protected override void Initialize(System.Web.Routing.RequestContext requestContext)
        {
            base.Initialize(requestContext);
            _RequestContext = System.Web.HttpContext.Current;
        }

        /// <inheritdoc/>
        protected override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            RestoreRequestContext();
            base.OnActionExecuted(filterContext);
        }

        /// <inheritdoc/>
        protected override void OnResultExecuting(ResultExecutingContext filterContext)
        {
            RestoreRequestContext();
            base.OnResultExecuting(filterContext);
        }

        /// <inheritdoc/>
        protected override void OnException(ExceptionContext filterContext)
        {
            RestoreRequestContext();
            base.OnException(filterContext);
        }

        /// <summary>
        /// Gets the service client as <typeparamref name="TClient"/>.
        /// </summary>
        /// <exception cref="InvalidOperationException">The client is not a <typeparamref name="TClient"/>.</exception>
        [NonAction]
        public TClient GetClient<TClient>() where TClient : class
        {
            var client = Client as TClient;
            if (client == null)
            {
                throw new InvalidOperationException(string.Format("No service client of type {0} is registered.", typeof(TClient)));
            }

            return client;
        }

        /// <summary>
        /// Stops browsers and proxies from caching the response (pages polled for live data).
        /// </summary>
        [NonAction]
        public void DisableCacheability()
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetNoStore();
            Response.Cache.SetExpires(DateTime.UtcNow.AddDays(-1));
        }

        /// <summary>
        /// Runs a remote call; on a remote error reports it to the view and returns <paramref name="defaultValue"/>.
        /// </summary>
        [NonAction]
        public async Task<TResult> HandleRemoteException<TResult>(Func<Task<TResult>> remoteCall, TResult defaultValue)
        {
            if (remoteCall == null)
            {
                throw new ArgumentNullException("remoteCall");
            }

            try
            {
                return await remoteCall();
            }
            catch (Exception exception) when (IsRemoteException(exception))
            {
                ReportRemoteException(exception);
                return defaultValue;
            }
        }

        /// <summary>
        /// Runs a remote call; on a remote error reports it to the view and returns the default of <typeparamref name="TResult"/> (null).
        /// </summary>
        [NonAction]
        public Task<TResult> HandleRemoteException<TResult>(Func<Task<TResult>> remoteCall)
        {
            return HandleRemoteException(remoteCall, default(TResult));
        }

        /// <summary>
        /// Runs a remote call; on a remote error reports it through <paramref name="errorMessageTemplate"/>
        /// (<c>{0}</c> is the error) and returns <paramref name="defaultValue"/>.
        /// </summary>
        [NonAction]
        public async Task<TResult> HandleRemoteException<TResult>(Func<Task<TResult>> remoteCall, TResult defaultValue, string errorMessageTemplate)
        {
            if (remoteCall == null)
            {
                throw new ArgumentNullException("remoteCall");
            }

            try
            {
                return await remoteCall();
            }
            catch (Exception exception) when (IsRemoteException(exception))
            {
                ReportRemoteException(exception);
                if (!string.IsNullOrEmpty(errorMessageTemplate))
                {
                    TempData[ErrorKey] = string.Format(errorMessageTemplate, RemoteErrorMessage(exception));
                }

                return defaultValue;
            }
        }

        /// <summary>
        /// Runs a remote call; returns null when it succeeds, the reported error when it fails remotely.
        /// </summary>
        [NonAction]
        public async Task<Exception> HandleRemoteException(Func<Task> remoteCall)
        {
            if (remoteCall == null)
            {
                throw new ArgumentNullException("remoteCall");
            }

            try
            {
                await remoteCall();
                return null;
            }
            catch (Exception exception) when (IsRemoteException(exception))
            {
                ReportRemoteException(exception);
                return exception;
            }
        }

        /// <summary>
        /// Runs a synchronous remote call; returns null when it succeeds, the reported error when it fails remotely.
        /// </summary>
        [NonAction]
        public Exception HandleRemoteException(Action remoteCall)
        {
            if (remoteCall == null)
            {
                throw new ArgumentNullException("remoteCall");
            }

            try
            {
                remoteCall();
                return null;
            }
            catch (Exception exception) when (IsRemoteException(exception))
            {
                ReportRemoteException(exception);
                return exception;
            }
        }

        /// <summary>
        /// Puts the request back on the current thread when an asynchronous action resumed without
        /// it (the host does not carry it across awaits); views and page scopes read it.
        /// </summary>
        private void RestoreRequestContext()
        {
            if (System.Web.HttpContext.Current == null && _RequestContext != null)
            {
                System.Web.HttpContext.Current = _RequestContext;
            }
        }

        /// <summary>
        /// Tells whether an exception came from the remote side (the API or the transport to it).
        /// </summary>
        public static bool IsRemoteException(Exception exception)
        {
            var aggregate = exception as AggregateException;
            if (aggregate != null)
            {
                exception = aggregate.GetBaseException();
            }

            return exception is HttpRequestException
                   || exception is WebException
                   || exception is TaskCanceledException
                   || exception is System.ServiceModel.CommunicationException
                   || exception is TimeoutException
                   || exception.GetType().Name == "ApiException"
                   || exception.GetType().Name == "SwaggerException"
                   || exception is ElmerioCommunicationException;
        }

        /// <summary>
        /// Reports a remote error to the view (model state and TempData) and the trace.
        /// </summary>
        protected virtual void ReportRemoteException(Exception exception)
        {
            var message = RemoteErrorMessage(exception);
            Trace.TraceError("Remote call failed: {0}", exception);
            ModelState.AddModelError(string.Empty, message);
            TempData[ErrorKey] = message;
        }

        /// <summary>
        /// The first line of the innermost remote error: the API's answer where it gave one (the
        /// <c>Response</c> an ApiException keeps), else the error's message.
        /// </summary>
        public static string RemoteErrorMessage(Exception exception)
        {
            var aggregate = exception as AggregateException;
            var inner = aggregate != null ? aggregate.GetBaseException() : exception;
            var response = inner.GetType().GetProperty("Response");
            var answer = response == null ? null : response.GetValue(inner) as string;
            var message = (string.IsNullOrWhiteSpace(answer) ? inner.Message : answer.Trim()) ?? string.Empty;
            var end = message.IndexOf('\n');
            return end > 0 ? message.Substring(0, end).TrimEnd() : message;
        }
    }
}
