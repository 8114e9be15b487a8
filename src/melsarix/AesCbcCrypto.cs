/*
 * Encrypts and decrypts UTF-8 text with AES-128 in CBC mode with PKCS7 padding through the Windows
 * Runtime crypto API, and also offers plain UTF-8 Base64 helpers. Encrypt and Decrypt both get
 * their key from CreateKey, so the same key string must be passed to both. The output is Base64 of
 * a fresh 16-byte IV followed by the ciphertext, and Decrypt splits that layout apart again.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage.Streams;

namespace lanneNia.melsarix;

/// <summary>
/// Moduł szyfruje i deszyfruje AES.
/// </summary>
public static class AesCbcCrypto {
    public static string ToBase64(string text) {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
    }

    public static string FromBase64(string base64) {
        return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
    }

    /// <summary>
    /// The key is the first 16 bytes of the SHA-256 digest of the UTF-8 key string, so a key string
    /// of any length yields a 128-bit key.
    /// </summary>
    private static CryptographicKey CreateKey(string keyString) {
        // 🔥 używam pierwszych 16 bajtów z SHA256
        byte[] keyBytes = SHA256.HashData(Encoding.UTF8.GetBytes(keyString));

        byte[] aesKey = new byte[16];
        Array.Copy(keyBytes, aesKey, 16);

        var keyBuffer = CryptographicBuffer.CreateFromByteArray(aesKey);
        var algo = SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7);

        return algo.CreateSymmetricKey(keyBuffer);
    }
    public static string Encrypt(string plainText, string keyString) {
        var key = CreateKey(keyString);

        var plainBuffer = CryptographicBuffer.ConvertStringToBinary(plainText, BinaryStringEncoding.Utf8);
        var ivBuffer = CryptographicBuffer.GenerateRandom(16); // ✅ losowe IV dla każdej wiadomości

        // PKCS7 pads to whole 16-byte blocks: a 5-byte plaintext gives 16 cipher bytes, which is
        // 32 bytes with the IV and 44 Base64 characters.
        var encryptedBuffer = CryptographicEngine.Encrypt(key, plainBuffer, ivBuffer);

        CryptographicBuffer.CopyToByteArray(ivBuffer, out var ivBytes);
        CryptographicBuffer.CopyToByteArray(encryptedBuffer, out var cipherBytes);

        // ✅ sklej IV i CipherText
        var result = new byte[ivBytes.Length + cipherBytes.Length];
        Buffer.BlockCopy(ivBytes, 0, result, 0, ivBytes.Length);
        Buffer.BlockCopy(cipherBytes, 0, result, ivBytes.Length, cipherBytes.Length);

        return Convert.ToBase64String(result);
    }

    public static string Decrypt(string cipherTextBase64, string keyString) {
        byte[] combined = Convert.FromBase64String(cipherTextBase64);

        // Shorter data cannot hold the IV; a length of exactly 16 passes this check with empty
        // ciphertext.
        if (combined.Length < 16)
            throw new ArgumentException("Invalid encrypted data.");

        // ✅ wyciągnij IV
        byte[] iv = new byte[16];
        byte[] cipherBytes = new byte[combined.Length - 16];
        Buffer.BlockCopy(combined, 0, iv, 0, 16);
        Buffer.BlockCopy(combined, 16, cipherBytes, 0, cipherBytes.Length);

        var key = CreateKey(keyString);

        var ivBuffer = CryptographicBuffer.CreateFromByteArray(iv);
        var cipherBuffer = CryptographicBuffer.CreateFromByteArray(cipherBytes);

        var plainBuffer = CryptographicEngine.Decrypt(key, cipherBuffer, ivBuffer);
        return CryptographicBuffer.ConvertBinaryToString(BinaryStringEncoding.Utf8, plainBuffer);
    }
}
