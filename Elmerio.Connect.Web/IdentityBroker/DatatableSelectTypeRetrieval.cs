namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The row selection of an entity search embedded in another page.
    /// </summary>
    public delegate DatatableSelectType DatatableSelectTypeRetrieval(SearchEntitiesViewInformation information);
}
