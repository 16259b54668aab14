/*
 * Plain data holder pairing a start key and an end key, each with its own TimeSpan offset, plus a
 * local-time flag.
 */
using System;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Information used by Connect views regarding defining a relational relationship.
    /// </summary>
    public class DateRelationalViewInformation
    {
        #region Construction

        /// <summary>
        /// Keys start as empty strings rather than null, offsets start at zero and UseLocal starts
        /// false.
        /// </summary>
        public DateRelationalViewInformation()
        {
            StartKey = string.Empty;
            EndKey = string.Empty;
            UseLocal = false;
            StartOffset = TimeSpan.Zero;
            EndOffset = TimeSpan.Zero;
        }

        #endregion

        #region Elements

        public string StartKey { get; set; }

        public string EndKey { get; set; }

        public bool UseLocal { get; set; }

        public TimeSpan StartOffset { get; set; }
        public TimeSpan EndOffset { get; set; }
        #endregion
    }
}
