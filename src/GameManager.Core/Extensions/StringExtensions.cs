/*
 * String helpers: reversible AES encryption to Base64 and back, mapping of Arabic-Indic and
 * Persian digits to ASCII digits, and a hash that gives the same value on every run. Encrypt and
 * Decrypt derive key and IV the same way from EncryptionKey, so text from Encrypt can be read back
 * only by Decrypt using that same key.
 */
using System.Security.Cryptography;
using System.Text;

namespace GameManager.Core.Extensions;

public static class StringExtensions
{
    private static readonly string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

    /// <summary>
    /// Encrypts a string using AES encryption.
    /// </summary>
    /// <param name="value">The string to encrypt.</param>
    /// <returns>The encrypted string.</returns>
    public static string Encrypt(this string value)
    {
        // Encoding.Unicode gives UTF-16 bytes, and Decrypt must decode with the same encoding to
        // get the text back.
        var bytes = Encoding.Unicode.GetBytes(value);
        using Aes aes = Aes.Create();
        // The key takes the first 32 derived bytes and the IV the next 16. Decrypt repeats this
        // order, so changing either side makes existing ciphertext unreadable.
        Rfc2898DeriveBytes pdb = new(EncryptionKey, [0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00]);
        aes.Key = pdb.GetBytes(32);
        aes.IV = pdb.GetBytes(16);
        using MemoryStream ms = new();
        using CryptoStream cs = new(ms, aes.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(bytes, 0, bytes.Length);
        // Closing flushes the final padded block into ms; reading ms before this would lose the
        // end of the data.
        cs.Close();
        value = Convert.ToBase64String(ms.ToArray());
        return value;
    }

    /// <summary>
    /// Decrypts an AES-encrypted string.
    /// </summary>
    /// <param name="value">The string to decrypt.</param>
    /// <returns>The decrypted string.</returns>
    public static string Decrypt(this string value)
    {
        // Restores '+' characters that arrived as spaces, as happens when Base64 passes through
        // URL or form decoding; text that is still not valid Base64 makes FromBase64String throw.
        value = value.Replace(" ", "+");
        var bytes = Convert.FromBase64String(value);
        using Aes aes = Aes.Create();
        Rfc2898DeriveBytes pdb = new(EncryptionKey, [0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00]);
        aes.Key = pdb.GetBytes(32);
        aes.IV = pdb.GetBytes(16);
        using MemoryStream ms = new();
        using CryptoStream cs = new(ms, aes.CreateDecryptor(), CryptoStreamMode.Write);
        cs.Write(bytes, 0, bytes.Length);
        cs.Close();
        value = Encoding.Unicode.GetString(ms.ToArray());
        return value;
    }

    internal static string ConvertDigitsToLatin(this string inputString)
    {
        StringBuilder convertedNumber = new();
        foreach (var character in inputString)
        {
            switch (character)
            {
                // Each case pairs an Arabic-Indic digit with its Persian counterpart; every other
                // character, ASCII digits included, is copied unchanged.
                case '٠':
                case '۰':
                    convertedNumber.Append('0');
                    break;
                case '١':
                case '۱':
                    convertedNumber.Append('1');
                    break;
                case '٢':
                case '۲':
                    convertedNumber.Append('2');
                    break;
                case '٣':
                case '۳':
                    convertedNumber.Append('3');
                    break;
                case '٤':
                case '۴':
                    convertedNumber.Append('4');
                    break;
                case '٥':
                case '۵':
                    convertedNumber.Append('5');
                    break;
                case '٦':
                case '۶':
                    convertedNumber.Append('6');
                    break;
                case '٧':
                case '۷':
                    convertedNumber.Append('7');
                    break;
                case '٨':
                case '۸':
                    convertedNumber.Append('8');
                    break;
                case '٩':
                case '۹':
                    convertedNumber.Append('9');
                    break;
                default:
                    convertedNumber.Append(character);
                    break;
            }
        }

        return convertedNumber.ToString();
    }

    /// <summary>
    /// Returns a stable, 32-bit hash code for a string, consistent across app restarts.
    /// Avoids the randomized string.GetHashCode().
    /// </summary>
    public static int GetStableHashCode(this string input)
    {
        unchecked
        {
            // Unchecked arithmetic lets the value wrap on overflow instead of throwing. "a" gives
            // 23*31+97 = 810 and "ab" gives 810*31+98 = 25208. A null input throws when
            // enumerated.
            var hash = 23;
            foreach (var c in input)
                hash = (hash * 31) + c;
            return hash;
        }
    }
}
