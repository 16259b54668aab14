namespace ZenmeDor.Web
{
    /// <summary>
    /// The base of plug-in controllers that edit a transformation type.
    /// </summary>
    public abstract class ExtensibleTransformationController : ElmerioController
    {
    }
}
