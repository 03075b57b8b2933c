/*
 * Encrypts and decrypts text with AES under a fixed built-in key, so the two public methods are
 * inverses of each other. EncryptString turns the string into UTF-8 bytes, encrypts them in ECB
 * mode with PKCS7 padding and returns uppercase hex. DecryptString parses that hex back into
 * bytes, decrypts them and decodes UTF-8. The key, mode, padding and encoding are static settings
 * shared by both directions, so changing any of them stops earlier output from decrypting.
 */
namespace Common
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class AESEncryptHelper
    {
        private static CipherMode _cipherMode = CipherMode.ECB;
        private const string _passwd = "REPLACE_WITH_ENCRYPTION_KEY";
        private static PaddingMode _paddingMode = PaddingMode.PKCS7;
        private static Encoding _encoding = Encoding.UTF8;

        /// <summary>
        /// Normalises the password to exactly 32 characters before UTF-8 encoding: null becomes
        /// empty, shorter text is right-padded with '0' and longer text is cut. For example, a
        /// 10-character password gets 22 '0' characters appended, which gives a 32-byte AES key
        /// when every character is single-byte.
        /// </summary>
        private static byte[] GetKeyArray(string password)
        {
            if (password == null)
            {
                password = string.Empty;
            }
            if (password.Length < 0x20)
            {
                password = password.PadRight(0x20, '0');
            }
            else if (password.Length > 0x20)
            {
                password = password.Substring(0, 0x20);
            }
            return _encoding.GetBytes(password);
        }

        private static string ConvertByteToString(byte[] inputData)
        {
            // Each byte gives two uppercase, zero-padded hex digits ("X2" turns 0x0A into "0A"),
            // so this capacity is exact.
            StringBuilder builder = new StringBuilder(inputData.Length * 2);
            foreach (byte num in inputData)
            {
                builder.Append(num.ToString("X2"));
            }
            return builder.ToString();
        }

        private static byte[] ConvertStringToByte(string inputString)
        {
            if ((inputString == null) || (inputString.Length < 2))
            {
                throw new ArgumentException();
            }
            // The string is read two characters at a time as base-16 bytes. With an odd length the
            // last character is ignored: "0A1" yields the single byte 0x0A. A pair that is not hex
            // makes Convert.ToByte throw.
            int num = inputString.Length / 2;
            byte[] buffer = new byte[num];
            for (int i = 0; i < num; i++)
            {
                buffer[i] = Convert.ToByte(inputString.Substring(2 * i, 2), 0x10);
            }
            return buffer;
        }

        private static byte[] Encrypt(byte[] inputData, string password)
        {
            AesCryptoServiceProvider provider = new AesCryptoServiceProvider {
                Key = GetKeyArray(password),
                Mode = _cipherMode,
                Padding = _paddingMode
            };
            byte[] buffer = provider.CreateEncryptor().TransformFinalBlock(inputData, 0, inputData.Length);
            provider.Clear();
            return buffer;
        }

        private static string Encrypt(string inputString, string password)
        {
            byte[] bytes = _encoding.GetBytes(inputString);
            byte[] buffer = Encrypt(bytes, password);
            return ConvertByteToString(buffer);
        }

        public static string EncryptString(string inputString)
        {
            return Encrypt(inputString, _passwd);
        }

        private static byte[] Decrypt(byte[] inputData, string password)
        {
            AesCryptoServiceProvider provider = new AesCryptoServiceProvider {
                Key = GetKeyArray(password),
                Mode = _cipherMode,
                Padding = _paddingMode
            };
            ICryptoTransform transform = provider.CreateDecryptor();
            byte[] buffer = null;
            // A failed final transform, such as a wrong key or bad padding, returns null instead
            // of throwing.
            try
            {
                buffer = transform.TransformFinalBlock(inputData, 0, inputData.Length);
            }
            catch
            {
                return null;
            }
            provider.Clear();
            return buffer;
        }

        private static string Decrypt(string inputString, string password)
        {
            byte[] inputData = ConvertStringToByte(inputString);
            // This reverses the string Encrypt overload: hex text, then cipher bytes, then
            // plaintext bytes, then a UTF-8 string.
            return _encoding.GetString(Decrypt(inputData, password));
        }

        public static string DecryptString(string inputString)
        {
            return Decrypt(inputString, _passwd);
        }
    }
}
