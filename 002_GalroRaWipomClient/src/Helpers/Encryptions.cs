/*
 * Encrypts and decrypts strings with DES. The key is derived from processor properties read
 * through WMI on the running machine. GetSeed concatenates those properties and CompressHash
 * reduces them to 8 bytes, which serve as both key and IV. Ciphertext is passed around as
 * uppercase hex, so Decrypt must run where GetSeed yields the same bytes it did during Encrypt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;            //to add reference to project "System.Management"
using System.Security.Cryptography;
using System.Text;

namespace GalroRa.WipomClient.Helpers
{
    public class Encryptions
    {
        /// <summary>
        /// The input is copied into a 64-byte buffer, truncated past 64 bytes and zero-filled below
        /// it. A 10-byte input, for example, becomes those 10 bytes followed by 54 zeros, and null
        /// becomes all zeros. The buffer is hashed with SHA-256 and the first 8 bytes are kept,
        /// which is the DES key length.
        /// </summary>
        public static byte[] CompressHash(byte[] hash)
        {
            byte[] tmp = new byte[64];
            if (hash != null)
            {
                Array.Copy(hash, 0, tmp, 0, hash.Length > 64 ? 64 : hash.Length);
            }
            using (SHA256 sha256Hash = SHA256.Create()) // Create a new instance of the SHA256 class
            {
                byte[] hashed = sha256Hash.ComputeHash(tmp);
                byte[] compressed = new byte[8];
                Array.Copy(hashed, 0, compressed, 0, 8);
                return compressed;
            }
        }

        /// <summary>
        /// Appends Architecture, Caption, Family and ProcessorId for every processor WMI returns,
        /// in enumeration order, as Encoding.Default bytes. Only the first 64 bytes affect the key.
        /// </summary>
        private static byte[] GetSeed()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
            List<byte> minedValues = new List<byte>();
            foreach (ManagementObject wmi in searcher.Get())
            {
                minedValues.AddRange(Encoding.Default.GetBytes(wmi["Architecture"].ToString()));
                minedValues.AddRange(Encoding.Default.GetBytes(wmi["Caption"].ToString()));
                minedValues.AddRange(Encoding.Default.GetBytes(wmi["Family"].ToString()));
                minedValues.AddRange(Encoding.Default.GetBytes(wmi["ProcessorId"].ToString()));
            }
            return CompressHash(minedValues.ToArray());
        }

        public static string Encrypt(string Text)
        {
            byte[] key = GetSeed();
            DESCryptoServiceProvider MyDesCrypto = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(Text);
            // The same 8 bytes are used as both key and IV.
            MyDesCrypto.Key = key;
            MyDesCrypto.IV = key;

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, MyDesCrypto.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block, so the stream holds whole 8-byte
            // blocks. A 5-byte text gives 8 bytes, which is 16 hex characters.
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray()) {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }

        public static string Decrypt(string Text)
        {
            DESCryptoServiceProvider MyDesCrypto = new DESCryptoServiceProvider();
            // Parses consecutive two-character hex pairs. An odd trailing character is ignored
            // because the length is halved.
            int len = Text.Length / 2;
            byte[] inputByteArray = new byte[len];
            int x, i;
            for (x = 0; x < len; x++) {
                i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                inputByteArray[x] = (byte)i;
            }
            byte[] key = GetSeed();
            MyDesCrypto.Key = key;
            MyDesCrypto.IV = key;

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, MyDesCrypto.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            // Decoded with Encoding.Default to match the encoding Encrypt used.
            return Encoding.Default.GetString(ms.ToArray());
        }
    }
}
