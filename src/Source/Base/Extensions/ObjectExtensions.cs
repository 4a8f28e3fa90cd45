namespace XAct
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Extensions to all objects.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Serializes the value, as the given type, to JSON.
        /// </summary>
        public static string ToJSON(object value, Type type, Encoding encoding)
        {
            using (var stream = new MemoryStream())
            {
                using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(stream, encoding))
                {
                    new DataContractJsonSerializer(type).WriteObject(writer, value);
                }
                return encoding.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Converts the value to <typeparamref name="T"/>: the value itself when it is one,
        /// else through <see cref="TypeExtensions.ConvertType"/>.
        /// </summary>
        public static T ConvertTo<T>(this object value)
        {
            if (value is T)
            {
                return (T) value;
            }
            return (T) TypeExtensions.ConvertType(value, typeof (T));
        }

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> when the value is its type's default.
        /// </summary>
        public static void ValidateIsNotDefault<T>(this T value, string argumentName)
        {
            if (EqualityComparer<T>.Default.Equals(value, default(T)))
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> when the value is null.
        /// </summary>
        public static void ValidateIsNotNull<T>(this T value, string argumentName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }
    }
}
