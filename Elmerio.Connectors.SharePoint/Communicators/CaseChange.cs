namespace Elmerio.Communicators
{
    /// <summary>
    /// How the domain part of an account name is cased when it becomes a distinguished name.
    /// </summary>
    public enum CaseChange
    {
        /// <summary>Kept as given.</summary>
        None,

        /// <summary>Lower case.</summary>
        Lower,

        /// <summary>Upper case.</summary>
        Upper
    }
}
