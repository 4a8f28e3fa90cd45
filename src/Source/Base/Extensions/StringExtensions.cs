namespace XAct
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization.Json;
    using System.Security.Cryptography;
    using System.Text;
    using XAct.Resources;

    /// <summary>
    /// Extensions to strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Determines whether the string is null or empty.
        /// </summary>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Formats the string with the arguments, in the invariant culture.
        /// </summary>
        public static string FormatStringInvariantCulture(this string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// Formats the string with the arguments, in the current culture.
        /// </summary>
        public static string FormatStringCurrentCulture(this string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>
        /// Formats the string with the arguments, in the current UI culture.
        /// </summary>
        public static string FormatStringCurrentUICulture(this string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentUICulture, format, args);
        }

        /// <summary>
        /// Formats the string with the arguments, in the culture of exception messages.
        /// </summary>
        public static string FormatStringExceptionCulture(this string format, params object[] args)
        {
            return string.Format(Culture.CurrentExceptionCulture, format, args);
        }

        /// <summary>
        /// Calculates the hash of the text, with the named algorithm (eg: "SHA1"), as a hex string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="encoding">The encoding of the text's bytes (UTF-8 if null).</param>
        /// <param name="hashAlgorithmName">The name of the hash algorithm.</param>
        public static string CalculateHash(this string text, Encoding encoding, string hashAlgorithmName)
        {
            byte[] bytes = (encoding ?? Encoding.UTF8).GetBytes(text);

            return CryptographicOperations.HashData(new HashAlgorithmName(hashAlgorithmName), bytes).ToHexString();
        }

        /// <summary>
        /// Deserialises the JSON (as written by <see cref="ObjectExtensions.ToJSON"/>) into an instance of the type.
        /// </summary>
        public static object DeserialiseFromJSON(string json, Type type, Encoding encoding)
        {
            using (var stream = new MemoryStream(encoding.GetBytes(json)))
            {
                return new DataContractJsonSerializer(type).ReadObject(stream);
            }
        }
    }
}
