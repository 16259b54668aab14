/*
 * Carries the script path held in the PSPath attribute.
 */
namespace Elmerio.Product.EventBroker
{
    public class PowerShellConfiguration
    {
        public string Path { get; set; }
    }
}
