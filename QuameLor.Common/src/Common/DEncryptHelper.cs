/*
 * Static helpers for transforming text: a reversible DES pair whose key and IV both come from the
 * MD5 of a key string, a lowercase MD5 digest for passwords, and a sorted-parameter signer. There
 * is also a random code maker and a time-based number maker. Decrypt needs the same key string
 * Encrypt used. The only shared state is lastNumber, which is updated under numberLock.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace QuameLor.Common.Common
{
    /// <summary>
    /// 加密、解密、摘要与随机串
    /// </summary>
    public static class DEncryptHelper
    {
        #region DES 加密/解密

        /// <summary>
        /// 用密钥做 DES 加密，结果为十六进制字符串（同一输入结果相同，可作 Cookie 名）
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            using (DESCryptoServiceProvider des = CreateDes(key))
            using (ICryptoTransform transform = des.CreateEncryptor())
            {
                byte[] input = Encoding.UTF8.GetBytes(text);
                // With .NET's default DES mode and padding, the output is rounded up to whole
                // 8-byte blocks: 5 input bytes give 8, and exactly 8 give 16.
                byte[] output = transform.TransformFinalBlock(input, 0, input.Length);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in output)
                {
                    // X2 writes two uppercase hex digits per byte, unlike the lowercase x2 used by
                    // MD5 below.
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 解密 Encrypt(string, string) 的结果
        /// </summary>
        public static string Decrypt(string text, string key)
        {
            // Two hex characters make one byte, and an odd trailing character is dropped;
            // Convert.ToByte throws FormatException on a pair that is not hex.
            byte[] input = new byte[text.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                input[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
            using (DESCryptoServiceProvider des = CreateDes(key))
            using (ICryptoTransform transform = des.CreateDecryptor())
            {
                byte[] output = transform.TransformFinalBlock(input, 0, input.Length);
                return Encoding.UTF8.GetString(output);
            }
        }

        /// <summary>
        /// 密钥的 MD5 前 8 字节作 Key，后 8 字节作 IV
        /// </summary>
        private static DESCryptoServiceProvider CreateDes(string key)
        {
            byte[] hash;
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] desKey = new byte[8];
            byte[] desIV = new byte[8];
            // Both halves come only from the key string, so the IV never changes for a given key;
            // that is why equal texts encrypt to equal output.
            Array.Copy(hash, 0, desKey, 0, 8);
            Array.Copy(hash, 8, desIV, 0, 8);
            des.Key = desKey;
            des.IV = desIV;
            return des;
        }

        #endregion

        #region 摘要

        /// <summary>
        /// 不可逆加密（密码、安装锁定文件）
        /// </summary>
        /// <param name="text">明文</param>
        /// <param name="type">加密方式：1 为 32 位 MD5</param>
        public static string Encrypt(string text, int type)
        {
            if (type != 1) throw new NotSupportedException("type");
            return MD5(text);
        }

        /// <summary>
        /// 32 位小写 MD5（UTF-8）
        /// </summary>
        public static string MD5(string text)
        {
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // x2 gives lowercase, so the result is always 32 characters: 16 bytes times
                    // two.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 论坛（Discuz!NT）REST 接口的参数：参数按名称排序，
        /// isSignature 为 true 时返回签名 MD5(名1=值1名2=值2...密钥)，
        /// 为 false 时返回请求串 名1=值1&amp;名2=值2...（值经 URL 编码）
        /// </summary>
        public static string GetSignature(Dictionary<string, string> parameters, string secret, bool isSignature)
        {
            List<string> names = new List<string>(parameters.Keys);
            // Ordinal sorting compares character codes, so every uppercase name comes before any
            // lowercase one; for example, Zeta sorts before alpha.
            names.Sort(StringComparer.Ordinal);
            StringBuilder sb = new StringBuilder();
            foreach (string name in names)
            {
                if (isSignature)
                {
                    // The signature text uses raw values with no separators: for {b=2, a=x y} and
                    // secret s, it hashes a=x yb=2s.
                    sb.Append(name + "=" + parameters[name]);
                }
                else
                {
                    if (sb.Length > 0) sb.Append("&");
                    // The request form URL-encodes each value, so the same pairs give a=x+y&b=2.
                    sb.Append(name + "=" + HttpUtility.UrlEncode(parameters[name]));
                }
            }
            if (!isSignature) return sb.ToString();
            sb.Append(secret);
            return MD5(sb.ToString());
        }

        #endregion

        #region 随机串

        /// <summary>
        /// 随机字符串（大写字母与数字，去掉易混淆的 0、O、1、I），用于验证码
        /// </summary>
        public static string GetRandWord(int length)
        {
            const string chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
            // Seeding from a new Guid keeps two calls in the same clock tick from producing the
            // same word.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.Append(chars[random.Next(chars.Length)]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The last number handed out in this process, shared by all threads; it is 0 until the
        /// first call.
        /// </summary>
        private static long lastNumber;
        private static readonly object numberLock = new object();

        /// <summary>
        /// 按时间生成的编号：yyyyMMddHHmmss 加 2 位随机数字（订单号等）；同一秒内再取时比上一个大 1，不重复
        /// </summary>
        public static string GetRandomNumber()
        {
            Random random = new Random(Guid.NewGuid().GetHashCode());
            lock (numberLock)
            {
                // The 14-digit timestamp plus a value from 10 to 99 makes 16 digits, which fits in
                // a long. If that is not above the previous result, previous + 1 is used: after
                // ...5598, a new ...5541 gives ...5599, and ...5599 plus one carries to ...5600.
                lastNumber = Math.Max(lastNumber + 1, long.Parse(DateTime.Now.ToString("yyyyMMddHHmmss") + random.Next(10, 100).ToString()));
                return lastNumber.ToString();
            }
        }

        #endregion
    }
}
