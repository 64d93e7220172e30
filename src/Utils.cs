using System;
using System.Security.Cryptography;
using System.Text;

public class Utils
{
    /// <summary>
    /// Either string's byte length must stay a valid AES key size, and for the IV the 16-byte block
    /// size, or the key setter or CBC call throws.
    /// </summary>
    static readonly byte[] kKey = Encoding.UTF8.GetBytes("PlayerDatas-Save-Key-0123456789!");
    static readonly byte[] kIV = Encoding.UTF8.GetBytes("PlayerDatas-IV-0");

    /// <summary>
    /// AES with a fixed key, as Base64 text.
    /// </summary>
    public static string Encrypt(string text)
    {
        using (var aes = Aes.Create())
        {
            aes.Key = kKey;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), kIV));
        }
    }

    /// <summary>
    /// Reverses Encrypt.
    /// </summary>
    public static string Decrypt(string text)
    {
        using (var aes = Aes.Create())
        {
            aes.Key = kKey;
            // Text that was not made by Encrypt with this key fails Base64 or padding checks and
            // throws.
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), kIV));
        }
    }
}
