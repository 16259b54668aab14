namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The route values of the page an entity search embedded in another page returns to.
    /// </summary>
    public delegate object SearchRetrieval(EntityColumnSearchViewInformation information);
}
