namespace Elmerio.Connect.Web
{
    /// <summary>
    /// How the rows of an entity table can be selected.
    /// </summary>
    public enum DatatableSelectType
    {
        /// <summary>Rows cannot be selected.</summary>
        None,

        /// <summary>One row can be selected.</summary>
        Single,

        /// <summary>Several rows can be selected.</summary>
        Multiple,

        /// <summary>One row is selected by clicking it (the controllers' name of <see cref="Single"/>).</summary>
        Select = Single,

        /// <summary>Rows are selected with check boxes (the controllers' name of <see cref="Multiple"/>).</summary>
        Checkbox = Multiple
    }
}
