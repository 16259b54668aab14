namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The base of the controllers that create, edit and display one transformation type.
    /// </summary>
    public abstract partial class TransformationControllerBase : IdentityBrokerController
    {
    }
}
