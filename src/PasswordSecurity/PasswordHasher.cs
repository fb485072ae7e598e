using System;
using System.Web.Security;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Utility;

namespace PasswordSecurity
{
    /// <summary>
    /// Secure password helper.
    /// </summary>
    internal class PasswordHasher
    {
        /// <summary>
        /// Hash a secure password.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="password">The password.</param>
        /// <returns>The hashed password.</returns>
        internal static String HashPassword(String user, String password)
        {
            if (user == null)
                user = "";
            using (System.Security.Cryptography.HMAC hmac = new System.Security.Cryptography.HMACSHA256())
            {
                var hasher = new Pbkdf2(hmac, password, user, 1000);
                return HexEncoder.Encode(hasher.GetBytes(16));
            }
        }

        /// <summary>
        /// Validate a password.
        /// </summary>
        /// <param name="hash">The password hash.</param>
        /// <param name="user">The user name.</param>
        /// <param name="password">The password received on the control channel.</param>
        /// <returns>True if the password is valid.</returns>
        internal static bool VerifyPassword(String hash, String user, String password)
        {
            if (user == null)
                user = "";

            // Check legacy CompleteFTP password hashes
            var legacyHash = FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5");
            if (hash.ToLower() == legacyHash.ToLower())
                return true;

            legacyHash = FormsAuthentication.HashPasswordForStoringInConfigFile(user + password, "MD5");
            if (hash.ToLower() == legacyHash.ToLower())
                return true;

            legacyHash = FormsAuthentication.HashPasswordForStoringInConfigFile(user + password, "SHA1");
            if (hash.ToLower() == legacyHash.ToLower())
                return true;

            // Check the PBKDF2 hash
            using (System.Security.Cryptography.HMAC hmac = new System.Security.Cryptography.HMACSHA256())
            {
                var hasher = new Pbkdf2(hmac, password, user, 1000);
                return HexEncoder.Encode(hasher.GetBytes(16)).ToLower() == hash.ToLower();
            }
        }
     }
}
