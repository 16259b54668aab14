namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A report about one adapter.</summary>
    public interface IRequestHandlerAdapterReport : IRequestHandlerReport
    {
        /// <summary>Whether this is the last report of a sequence of pages.</summary>
        bool FinalSequentialReport { get; set; }
    }
}
