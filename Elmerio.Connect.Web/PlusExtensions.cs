/*
 * Returns the current controller's PlusBranding, or null when the controller is not a
 * PlusControllerBase.
 */
using System.Web.Mvc;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public static class PlusExtensions
    {
        public static IPlusBranding GetCurrentPlusBranding(this ViewContext context)
        {
            var plusController = context.Controller as PlusControllerBase;

            return plusController?.PlusBranding;
        }
    }
}
