namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using ZenmeDor.Web;
    using ZenmeDor;

    /// <summary>
    /// The base of the controllers that create, edit and display one transformation type.
    /// </summary>
    public abstract partial class TransformationControllerBase : IdentityBrokerController
    {
    }
}
