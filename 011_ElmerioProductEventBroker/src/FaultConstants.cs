namespace Elmerio.Product.EventBroker
{
    public static class FaultConstants
    {
        /// <summary>
        /// Shared by the fault declarations and the fault messages; both must keep using the same
        /// value.
        /// </summary>
        public const string DefaultFaultAction = @"http://www.faultservice.example/Fault";
    }
}
