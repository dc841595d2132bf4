/*
 * Encrypts and decrypts bytes with Rijndael in CBC mode with PKCS7 padding. The key's byte length
 * also sets the block size and therefore the IV length. Encrypt generates a random IV, encrypts it
 * together with the data and returns only the ciphertext. Decrypt takes the first key-length bytes
 * of its input as the IV and decrypts the rest. String keys and data are converted with UTF-8.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Aries.Http.Util.EncodingUtility
{
    [Obsolete]
    public static class Crypto
    {
        public static byte[] Encrypt(string key, byte[] data)
        {
            return Encrypt(UTF8Encoding.UTF8.GetBytes(key), data);
        }

        public static byte[] Encrypt(string key, string data)
        {
            return Encrypt(UTF8Encoding.UTF8.GetBytes(key), UTF8Encoding.UTF8.GetBytes(data));
        }
        
        public static byte[] Encrypt(byte[] key, byte[] data)
        {
            RijndaelManaged cryptor = new RijndaelManaged();
            // Block and key size both follow the key length, so only lengths Rijndael accepts for
            // both work; e.g. a 16-byte key gives 128-bit blocks and a 16-byte IV.
            cryptor.BlockSize = key.Length * 8; // this parameter represent bit data length
            cryptor.KeySize = key.Length * 8;	// this parameter represent bit data length
            cryptor.Mode = CipherMode.CBC;
            cryptor.Padding = PaddingMode.PKCS7;
            cryptor.GenerateIV();
            cryptor.Key = key;
            var IV = cryptor.IV;
            // The IV is placed in front of the plaintext and goes through the cipher with it.
            var _data = Enumerable.Concat(IV, data).ToArray();
            using (var encryptor = cryptor.CreateEncryptor())
            {
                return encryptor.TransformFinalBlock(_data, 0, _data.Length);
            }
        }
        
        public static byte[] Decrypt(string key, byte[] data)
        {
            return Decrypt(UTF8Encoding.UTF8.GetBytes(key), data);
        }

        public static byte[] Decrypt(byte[] key, byte[] data) {
            // Null or empty input is returned unchanged without using the key.
            if (data == null || data.Length == 0)
            {
                return data;
            }
            
            // The IV length equals the key length, matching the block size set below.
            byte[] IV = new byte[key.Length];
            Array.Copy(data, IV, IV.Length);
            
            byte[] decripted = new byte[data.Length - IV.Length];
            Array.Copy(data, IV.Length, decripted, 0, data.Length - IV.Length);
            
            RijndaelManaged cryptor = new RijndaelManaged();
            cryptor.BlockSize = key.Length * 8; // this parameter represent bit data length
            cryptor.KeySize = key.Length * 8;	// this parameter represent bit data length
            cryptor.IV = IV;
            cryptor.Key = key;
            cryptor.Mode = CipherMode.CBC;
            cryptor.Padding = PaddingMode.PKCS7;
            
            using (var decryptor = cryptor.CreateDecryptor())
             {
                return decryptor.TransformFinalBlock(decripted, 0, decripted.Length);
            }

        }
    }
}
