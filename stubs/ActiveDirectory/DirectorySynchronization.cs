// Stand-in for System.DirectoryServices.DirectorySynchronization (Active Directory stand-in, see
// StandInDirectory.cs): the DirSync cookie of a search. The stand-in's cookie holds the highestCommittedUSN of the
// search that issued it, so the next search with it yields the objects changed since.
namespace System.DirectoryServices
{
    /// <summary>
    /// A DirSync state: a search with it returns the objects changed since its cookie was issued, then moves it on.
    /// </summary>
    public class DirectorySynchronization
    {
        private byte[] _Cookie = new byte[0];

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectorySynchronization"/> class with no cookie: the first
        /// search returns every object.
        /// </summary>
        /// <param name="option">The DirSync options (the stand-in's changes are the same for all).</param>
        public DirectorySynchronization(DirectorySynchronizationOptions option)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectorySynchronization"/> class from an earlier cookie.
        /// </summary>
        /// <param name="option">The DirSync options (the stand-in's changes are the same for all).</param>
        /// <param name="cookie">A cookie an earlier search issued.</param>
        public DirectorySynchronization(DirectorySynchronizationOptions option, byte[] cookie)
        {
            if (cookie == null)
            {
                throw new ArgumentNullException("cookie");
            }
            _Cookie = (byte[])cookie.Clone();
        }

        /// <summary>
        /// Gets the update sequence number the cookie was issued at (0 without one); setting it issues a new cookie.
        /// </summary>
        internal long ChangedAfter
        {
            get
            {
                return _Cookie.Length == 0 ? 0 : BitConverter.ToInt64(_Cookie, 0);
            }
            set
            {
                _Cookie = BitConverter.GetBytes(value);
            }
        }

        /// <summary>
        /// Returns a copy of the current cookie.
        /// </summary>
        public byte[] GetDirectorySynchronizationCookie()
        {
            return (byte[])_Cookie.Clone();
        }
    }
}
