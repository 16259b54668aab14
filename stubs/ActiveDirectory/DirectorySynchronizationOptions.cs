// Stand-in for System.DirectoryServices.DirectorySynchronizationOptions (Active Directory stand-in, see
// StandInDirectory.cs): the DirSync flags the AD sync changes check passes, with their documented values.
namespace System.DirectoryServices
{
    /// <summary>
    /// Options of a DirSync search. The stand-in returns the same changes whatever they are.
    /// </summary>
    [Flags]
    public enum DirectorySynchronizationOptions : long
    {
        /// <summary>Only objects the caller may read.</summary>
        ObjectSecurity = 1,

        /// <summary>No secret attributes.</summary>
        PublicDataOnly = 8192,

        /// <summary>Only the changed values of multi-valued attributes.</summary>
        IncrementalValues = 0x80000000
    }
}
