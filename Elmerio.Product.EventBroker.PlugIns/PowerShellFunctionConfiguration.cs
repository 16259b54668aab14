/*
 * Extends the path setting with the function to call and its named string parameters.
 */
namespace Elmerio.Product.EventBroker
{
    using System.Collections.Generic;

    public class PowerShellFunctionConfiguration : PowerShellConfiguration
    {
        public string FunctionName { get; set; }

        public Dictionary<string, string> Parameters { get; set; }
    }
}
