/*
 * Static, stateless helpers that turn a second count into text, check phone numbers, emails and
 * numeric codes against fixed regular expressions, read the current Unix time in milliseconds, and
 * hash a file's contents with MD5.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace RALNOZA.Core.Manager
{
    /// <summary>
    /// 常用工具：倒计时文字、手机号/邮箱/验证码格式、时间戳、文件 MD5
    /// </summary>
    public static class UnityUtilTools
    {
        /// <summary>
        /// 秒数转文字：onlySecond 为 true 时只写秒数（如 "59"），否则写 "分:秒"（如 "01:05"）
        /// </summary>
        public static string SecondFormat(long second, bool onlySecond)
        {
            if (onlySecond)
            {
                return second.ToString();
            }
            // Minutes are not capped and there is no hour part: 65 gives "01:05" and 3725 gives
            // "62:05".
            return string.Format("{0:D2}:{1:D2}", second / 60, second % 60);
        }

        /// <summary>
        /// 手机号格式，按国家（Country 表 id）：中国大陆 11 位 1[3-9] 开头；香港 8 位 4-9 开头；澳门 8 位 6 开头
        /// </summary>
        public static bool MobilePhoneMatch(ECountrytype country, string phone)
        {
            if (string.IsNullOrEmpty(phone))
            {
                return false;
            }
            switch (country)
            {
                case ECountrytype.China:
                    // Example: "13812345678" passes, "12812345678" fails on its second digit, and
                    // "1381234567" fails on its length.
                    return Regex.IsMatch(phone, @"^1[3-9]\d{9}$");
                case ECountrytype.HongKong:
                    return Regex.IsMatch(phone, @"^[4-9]\d{7}$");
                case ECountrytype.Macau:
                    return Regex.IsMatch(phone, @"^6\d{7}$");
            }
            // Any country value without a case here fails.
            return false;
        }

        /// <summary>
        /// 邮箱格式
        /// </summary>
        public static bool EmailMatch(string email)
        {
            return !string.IsNullOrEmpty(email) && Regex.IsMatch(email, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$");
        }

        /// <summary>
        /// 验证码格式：4 到 6 位数字
        /// </summary>
        public static bool VerificationCodeMatch(string code)
        {
            // "1234" and "123456" pass, while "123" and "12a4" fail.
            return !string.IsNullOrEmpty(code) && Regex.IsMatch(code, @"^\d{4,6}$");
        }

        /// <summary>
        /// 当前 Unix 时间（毫秒）
        /// </summary>
        public static long GetNowMilliseconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// 文件内容的 MD5（32 位小写十六进制）
        /// </summary>
        public static string MD5File(string path)
        {
            // File.OpenRead throws for a missing file, and the using blocks dispose the stream and
            // the hasher whether or not hashing throws.
            using (FileStream stream = File.OpenRead(path))
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(stream);
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // "x2" writes each of the 16 hash bytes as two lowercase hex digits, which
                    // gives 32 characters in all.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
