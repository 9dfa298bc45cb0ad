using System.Security.Cryptography;
using System.Text;

namespace TORVITRA.AESEncryption.Encryptors;

/// <summary>
/// Text ciphers over the framework's AES. The keys are handed in by the callers; nothing here holds one.
/// </summary>
public static class SymmetricEncryption
{
    /// <summary>
    /// The key is derived from the password and the salt (PBKDF2); the initialisation vector is the first 16 bytes
    /// of the vector text. The result is Base64.
    /// </summary>
    public static string EncryptText(Aes aes, string text, string password, string salt, string vector)
    {
        using var encryptor = aes.CreateEncryptor(Key(aes, password, salt), IV(vector));
        var bytes = Encoding.UTF8.GetBytes(text);
        return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
    }

    /// <summary>
    /// The inverse of EncryptText: throws when the text is not Base64 or the key does not open it.
    /// </summary>
    public static string DecryptText(Aes aes, string cipherText, string password, string salt, string vector)
    {
        using var decryptor = aes.CreateDecryptor(Key(aes, password, salt), IV(vector));
        var bytes = Convert.FromBase64String(cipherText);
        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
    }

    private static byte[] Key(Aes aes, string password, string salt)
    {
        if (string.IsNullOrEmpty(password)) throw new CryptographicException("No key");
        using var kdf = new Rfc2898DeriveBytes(password, SaltBytes(salt), 1000);
        return kdf.GetBytes(aes.KeySize / 8);
    }

    private static byte[] SaltBytes(string salt)
    {
        var b = Encoding.UTF8.GetBytes(salt ?? "");
        return b.Length >= 8 ? b : b.Concat(new byte[8 - b.Length]).ToArray();
    }

    private static byte[] IV(string vector)
    {
        var iv = new byte[16];
        var b = Encoding.UTF8.GetBytes(vector ?? "");
        Array.Copy(b, iv, Math.Min(b.Length, iv.Length));
        return iv;
    }
}

/// <summary>
/// A passphrase cipher for strings: AES with a key and vector derived from the passphrase, a random salt kept in
/// front of the Base64 result.
/// </summary>
public static class StrzCipher
{
    private const int SaltSize = 16;

    public static string Encrypt(string plainText, string passPhrase)
    {
        var salt = new byte[SaltSize];
        using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
        using var aes = Create(passPhrase, salt);
        using var encryptor = aes.CreateEncryptor();
        var bytes = Encoding.UTF8.GetBytes(plainText);
        return Convert.ToBase64String(salt.Concat(encryptor.TransformFinalBlock(bytes, 0, bytes.Length)).ToArray());
    }

    public static string Decrypt(string cipherText, string passPhrase)
    {
        var all = Convert.FromBase64String(cipherText);
        if (all.Length <= SaltSize) throw new CryptographicException("Cipher text too short");
        using var aes = Create(passPhrase, all.Take(SaltSize).ToArray());
        using var decryptor = aes.CreateDecryptor();
        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(all, SaltSize, all.Length - SaltSize));
    }

    private static Aes Create(string passPhrase, byte[] salt)
    {
        if (string.IsNullOrEmpty(passPhrase)) throw new CryptographicException("No key");
        using var kdf = new Rfc2898DeriveBytes(passPhrase, salt, 1000);
        var aes = Aes.Create();
        aes.Key = kdf.GetBytes(32);
        aes.IV = kdf.GetBytes(16);
        return aes;
    }
}
