namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Constants to use with the locker web.
    /// </summary>
    public static class PlusWebConstants
    {
        /// <summary>
        /// Not odd row ID constant.
        /// </summary>
        public const string NotOddRowId = "notOdd";

        /// <summary>
        /// Odd row ID constant.
        /// </summary>
        public const string OddRowId = "odd";
    }
}
