namespace Elmerio.Product.EventBroker
{
    public static class FaultConstants
    {
        /// <summary>
        /// The base of every fault action: the fault declarations and the fault messages both add
        /// the detail type's name to it, so a client tells the fault kinds apart by their action.
        /// </summary>
        public const string DefaultFaultAction = @"http://www.faultservice.example/Fault";
    }
}
