/*
 * Uses AES-128-CBC PKCS7 encryption with the same Base64 IV-plus-ciphertext layout as the other
 * AesCbcCrypto classes, but reads the key string as hex instead of hashing it. Encrypt and Decrypt
 * each build the key inline from the first 32 characters of keyString. Passing the uppercase hex
 * SHA-256 of some text here gives the same key that AesCbcCrypto2 derives from that text, so their
 * outputs interchange.
 */
using System;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage.Streams;

namespace lanneNia.melsarix {
    public static class AesCbcCrypto3 {
        public static string Encrypt(string plainText, string keyString) {
            // ✅ klucz 128-bitowy z zapisu HEX
            byte[] keyBytes = Convert.FromHexString(keyString[..32]);
            var keyBuffer = CryptographicBuffer.CreateFromByteArray(keyBytes);

            var algo = SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7);
            var key = algo.CreateSymmetricKey(keyBuffer);

            // ✅ IV zawsze 16 bajtów
            var plainBuffer = CryptographicBuffer.ConvertStringToBinary(plainText, BinaryStringEncoding.Utf8);
            // Each call draws a new IV, so the same text and key give different output every time.
            var ivBuffer = CryptographicBuffer.GenerateRandom(16);

            var encryptedBuffer = CryptographicEngine.Encrypt(key, plainBuffer, ivBuffer);

            CryptographicBuffer.CopyToByteArray(ivBuffer, out byte[] ivBytes);
            CryptographicBuffer.CopyToByteArray(encryptedBuffer, out byte[] cipherBytes);

            // ✅ sklej IV + CipherText
            byte[] combined = new byte[ivBytes.Length + cipherBytes.Length];
            Buffer.BlockCopy(ivBytes, 0, combined, 0, ivBytes.Length);
            Buffer.BlockCopy(cipherBytes, 0, combined, ivBytes.Length, cipherBytes.Length);

            return Convert.ToBase64String(combined);
        }

        public static string Decrypt(string cipherTextBase64, string keyString) {
            byte[] combined = Convert.FromBase64String(cipherTextBase64);

            // This runs before the key is parsed, so short data fails with this message even when
            // keyString is also invalid.
            if (combined.Length < 16)
                throw new ArgumentException("Invalid encrypted data.");

            byte[] keyBytes = Convert.FromHexString(keyString[..32]);

            byte[] iv = new byte[16];
            byte[] cipherBytes = new byte[combined.Length - 16];
            Buffer.BlockCopy(combined, 0, iv, 0, 16);
            Buffer.BlockCopy(combined, 16, cipherBytes, 0, cipherBytes.Length);

            var keyBuffer = CryptographicBuffer.CreateFromByteArray(keyBytes);
            var algo = SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7);
            var key = algo.CreateSymmetricKey(keyBuffer);

            var ivBuffer = CryptographicBuffer.CreateFromByteArray(iv);
            var cipherBuffer = CryptographicBuffer.CreateFromByteArray(cipherBytes);

            var plainBuffer = CryptographicEngine.Decrypt(key, cipherBuffer, ivBuffer);
            return CryptographicBuffer.ConvertBinaryToString(BinaryStringEncoding.Utf8, plainBuffer);
        }
    }

}
