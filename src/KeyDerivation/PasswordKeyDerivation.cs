/*
 * Derives a 20-byte key from a password and salt with PBKDF2 and returns it decoded as UTF-8 text;
 * the static constructor sets the shared iteration count and key length before DeriveKey first
 * reads them.
 */
using System.Text;
using System.Windows.Forms;
using KeyDerivation;

namespace KeyDerivation
{
    class PasswordKeyDerivation
    {
        static int iterations;
        static int keyLength;
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DeriveKey(string password, string salt) {
            byte[] saltBytes = System.Text.Encoding.UTF8.GetBytes(salt);
            // This Rfc2898DeriveBytes constructor runs PBKDF2 with HMAC-SHA1 for 1000 iterations
            // over the UTF-8 salt bytes.
            byte[] data = new System.Security.Cryptography.Rfc2898DeriveBytes(password,saltBytes,iterations).GetBytes(
                keyLength);

            return System.Text.Encoding.UTF8.GetString(data);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PasswordKeyDerivation() {
            iterations = 1000;
            keyLength = 10 * 2;
        }
    }
}
