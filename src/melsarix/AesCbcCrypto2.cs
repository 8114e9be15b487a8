/*
 * Uses the same AES-128-CBC PKCS7 encryption and the same Base64 IV-plus-ciphertext layout as
 * AesCbcCrypto, but builds the key by another route. CreateAes128KeyBytes turns the SHA-256 digest
 * of the key string into uppercase hex, keeps the first 32 hex characters and parses them back
 * into 16 bytes, which are the first 16 bytes of the digest. CreateKey wraps those bytes for the
 * Windows Runtime provider, and both Encrypt and Decrypt start by calling it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage.Streams;

namespace lanneNia.melsarix {
    public static class AesCbcCrypto2 {
        /// <summary>
        /// The hex round trip gives the same bytes as AesCbcCrypto.CreateKey, so text encrypted by
        /// either class decrypts with the other under the same key string.
        /// </summary>
        private static byte[] CreateAes128KeyBytes(string keyString) {
            // ✅ SHA256 jako HEX
            string sha256Hex = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(keyString)));

            // ✅ bierz pierwszych 32 znaki (16 bajtów)
            string keyHex = sha256Hex.Substring(0, 32);

            // ✅ konwersja HEX → bytes
            byte[] keyBytes = new byte[16];
            for (int i = 0; i < 16; i++) {
                // Each pass parses two hex digits: with i = 3 it reads characters 6 and 7, so "A4"
                // becomes 164.
                keyBytes[i] = Convert.ToByte(keyHex.Substring(i * 2, 2), 16);
            }

            return keyBytes;
        }

        private static CryptographicKey CreateKey(string keyString) {
            byte[] keyBytes = CreateAes128KeyBytes(keyString);
            var keyBuffer = CryptographicBuffer.CreateFromByteArray(keyBytes);
            var algo = SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithmNames.AesCbcPkcs7);
            return algo.CreateSymmetricKey(keyBuffer);
        }

        public static string Encrypt(string plainText, string keyString) {
            var key = CreateKey(keyString);

            var plainBuffer = CryptographicBuffer.ConvertStringToBinary(plainText, BinaryStringEncoding.Utf8);
            var ivBuffer = CryptographicBuffer.GenerateRandom(16); // ✅ losowe IV
            var encryptedBuffer = CryptographicEngine.Encrypt(key, plainBuffer, ivBuffer);

            CryptographicBuffer.CopyToByteArray(ivBuffer, out var ivBytes);
            CryptographicBuffer.CopyToByteArray(encryptedBuffer, out var cipherBytes);

            // ✅ sklej IV i CipherText
            byte[] combined = new byte[ivBytes.Length + cipherBytes.Length];
            Buffer.BlockCopy(ivBytes, 0, combined, 0, ivBytes.Length);
            Buffer.BlockCopy(cipherBytes, 0, combined, ivBytes.Length, cipherBytes.Length);

            return Convert.ToBase64String(combined);
        }

        public static string Decrypt(string cipherTextBase64, string keyString) {
            // ✅ odczytaj IV i CipherText
            byte[] combined = Convert.FromBase64String(cipherTextBase64);
            // Data under 16 bytes cannot contain the IV; below, the first 16 bytes are taken as
            // the IV and the rest as ciphertext.
            if (combined.Length < 16) throw new ArgumentException("Invalid encrypted data.");

            byte[] iv = new byte[16];
            byte[] cipher = new byte[combined.Length - 16];
            Buffer.BlockCopy(combined, 0, iv, 0, 16);
            Buffer.BlockCopy(combined, 16, cipher, 0, cipher.Length);

            var key = CreateKey(keyString);

            var ivBuffer = CryptographicBuffer.CreateFromByteArray(iv);
            var cipherBuffer = CryptographicBuffer.CreateFromByteArray(cipher);

            var plainBuffer = CryptographicEngine.Decrypt(key, cipherBuffer, ivBuffer);
            return CryptographicBuffer.ConvertBinaryToString(BinaryStringEncoding.Utf8, plainBuffer);
        }
    }

}
