namespace ZenmeDor.Password
{
    /// <summary>
    /// Makes passwords for new accounts.
    /// </summary>
    public interface IPasswordGenerator
    {
        /// <summary>Whether new accounts are asked, by chance, to change their password at first login.</summary>
        bool ChangePasswords { get; }

        /// <summary>The chance, from 0 to 1, that a new account is asked to change its password.</summary>
        double ChangePasswordChance { get; }

        /// <summary>Makes the next password.</summary>
        string CreateNextPassword();
    }
}
