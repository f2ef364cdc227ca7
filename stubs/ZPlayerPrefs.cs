// Stand-in for ZPlayerPrefs (a third-party script: PlayerPrefs with encrypted keys and values).
// Keys and values are encrypted with AES-256 (CBC) under a key and IV made from the password and salt
// by PBKDF2, written as Base64 and kept in UnityEngine.PlayerPrefs, so the prefs file holds no key
// or value in plain text. The fixed IV makes the output deterministic, so a key finds its entry again.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ZPlayerPrefs
{
    private static byte[] aesKey;
    private static byte[] aesIV;

    public static void Initialize(string password, string salt)
    {
        byte[] derived = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), Encoding.UTF8.GetBytes(salt),
            10000, HashAlgorithmName.SHA256, 48);
        aesKey = new byte[32];
        aesIV = new byte[16];
        System.Array.Copy(derived, 0, aesKey, 0, 32);
        System.Array.Copy(derived, 32, aesIV, 0, 16);
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(Encrypt(key));
    }

    // A missing key reads "".
    public static string GetString(string key)
    {
        string encryptedKey = Encrypt(key);
        if (!PlayerPrefs.HasKey(encryptedKey))
        {
            return string.Empty;
        }
        return Decrypt(PlayerPrefs.GetString(encryptedKey));
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(Encrypt(key), Encrypt(value));
    }

    // Ints are kept as their decimal text; a missing key (or one holding no number) reads 0.
    public static int GetInt(string key)
    {
        int value;
        int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    private static string Encrypt(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = aesKey;
            return System.Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aesIV));
        }
    }

    private static string Decrypt(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = aesKey;
            return Encoding.UTF8.GetString(aes.DecryptCbc(System.Convert.FromBase64String(text), aesIV));
        }
    }
}
