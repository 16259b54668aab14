namespace Elmerio.Communicators
{
    /// <summary>
    /// The basic profile WSS 3.0 keeps for a user of a web.
    /// </summary>
    public interface IWSS3BasicProfile
    {
        /// <summary>Gets the display name.</summary>
        string UserName { get; }

        /// <summary>Gets the login name.</summary>
        string LoginName { get; }

        /// <summary>Gets the e-mail address.</summary>
        string Email { get; }

        /// <summary>Gets the notes (about me).</summary>
        string AboutMe { get; }
    }
}
