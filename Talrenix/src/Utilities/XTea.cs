using System;
using System.Text;

namespace Talrenix.Utilities
{
    /// <summary>
    /// XTEA (64 rounds) over UTF-8 text, for values stored in settings files. The key text is
    /// folded into 128 bits; the cipher text is Base64 of the 4-byte length and the blocks.
    /// </summary>
    public static class XTea
    {
        private const uint Delta = 0x9E3779B9;

        public static string Encrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return "";
            byte[] plain = Encoding.UTF8.GetBytes(text);
            byte[] data = new byte[4 + (plain.Length + 7) / 8 * 8];
            BitConverter.GetBytes(plain.Length).CopyTo(data, 0);
            plain.CopyTo(data, 4);
            uint[] k = Key(key);
            for (int i = 4; i < data.Length; i += 8)
            {
                uint v0 = BitConverter.ToUInt32(data, i), v1 = BitConverter.ToUInt32(data, i + 4), sum = 0;
                for (int r = 0; r < 32; r++)
                {
                    v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
                    sum += Delta;
                    v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
                }
                BitConverter.GetBytes(v0).CopyTo(data, i);
                BitConverter.GetBytes(v1).CopyTo(data, i + 4);
            }
            return Convert.ToBase64String(data);
        }

        public static string Decrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text)) return "";
            byte[] data = Convert.FromBase64String(text);
            uint[] k = Key(key);
            for (int i = 4; i + 8 <= data.Length; i += 8)
            {
                uint v0 = BitConverter.ToUInt32(data, i), v1 = BitConverter.ToUInt32(data, i + 4), sum = unchecked(Delta * 32);
                for (int r = 0; r < 32; r++)
                {
                    v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
                    sum -= Delta;
                    v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
                }
                BitConverter.GetBytes(v0).CopyTo(data, i);
                BitConverter.GetBytes(v1).CopyTo(data, i + 4);
            }
            return Encoding.UTF8.GetString(data, 4, BitConverter.ToInt32(data, 0));
        }

        private static uint[] Key(string key)
        {
            byte[] bytes = new byte[16];
            byte[] text = Encoding.UTF8.GetBytes(key);
            for (int i = 0; i < text.Length; i++)
                bytes[i % 16] ^= text[i];
            return new[] { BitConverter.ToUInt32(bytes, 0), BitConverter.ToUInt32(bytes, 4), BitConverter.ToUInt32(bytes, 8), BitConverter.ToUInt32(bytes, 12) };
        }
    }
}
