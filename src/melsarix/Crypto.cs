/*
 * Encrypts text under a PIN with AES, using the full 32-byte SHA-256 of the PIN as the key
 * (AES-256), and returns Base64 of a random IV followed by the ciphertext; Odszyfruj reverses
 * this.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace lanneNia.melsarix;

public static class Crypto {
    public static byte[] GetKey(string password) {
        using var sha256 = SHA256.Create();
        return sha256.ComputeHash(Encoding.UTF8.GetBytes(password));
    }

    public static string Szyfruj(string plainText, string pin) {
        var key = GetKey(pin);
        using var aes = Aes.Create();
        aes.Key = key;
        aes.GenerateIV();

        using var ms = new MemoryStream();
        // write IV in front
        ms.Write(aes.IV);

        // The writer and crypto stream must be disposed before ToArray, so that the final padded
        // block is flushed into ms.
        using (var cryptoStream = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
        using (var sw = new StreamWriter(cryptoStream)) {
            sw.Write(plainText);
        }

        return Convert.ToBase64String(ms.ToArray());
    }

    public static string? Odszyfruj(string cipherText, string pin) {
        var fullCipher = Convert.FromBase64String(cipherText);

        // Const.Err logs and throws, so short data never reaches decryption.
        if (fullCipher.Length < 16) {
            Const.Err($"Problem z odszyfrowaniem, dane są zbyt krótkie ({fullCipher.Length})");
        }

        var key = GetKey(pin);

        using var aes = Aes.Create();
        aes.Key = key;

        var iv = new byte[16];
        Array.Copy(fullCipher, 0, iv, 0, iv.Length);
        aes.IV = iv;

        try {
            using var ms = new MemoryStream(fullCipher, 16, fullCipher.Length - 16);
            using var cryptoStream = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read);
            using var sr = new StreamReader(cryptoStream);
            return sr.ReadToEnd();
        } catch {
            return null;
        }
    }
}
