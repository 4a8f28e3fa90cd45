namespace XAct
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Extension methods to the <see cref="Stream"/> class.
    /// </summary>
    public static class StreamExtensions
    {
        /// <summary>
        /// Copies the content of the <paramref name="input"/> <see cref="Stream"/>
        /// into the <paramref name="output"/> <see cref="Stream"/>, and
        /// returns the number of bytes copied.
        /// </summary>
        /// <param name="output"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public static long CopyStreamFrom(this Stream output, Stream input)
        {
            long size = 0;
            // Copying starts at the current position of input and runs until Read returns 0;
            // output is neither flushed nor rewound.
            byte[] buffer = new byte[32768];
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, read);
                // The count is a long, so copies larger than int.MaxValue bytes are still totalled
                // correctly.
                size += read;
            }

            return size;
        }

        /// <summary>
        /// Creates the stream reader.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static StreamReader CreateStreamReader(this Stream stream)
        {
            // Disposing the returned reader also disposes the stream.
            return new StreamReader(stream);
        }

        /// <summary>
        /// Creates the stream writer.
        /// </summary>
        /// <param name="stream">The stream instance.</param>
        /// <param name="encoding">The encoding.</param>
        /// <returns></returns>
        public static StreamWriter CreateStreamWriter(this Stream stream, Encoding encoding = null)
        {
            if (encoding == null)
            {
                // Encoding.UTF8 carries a byte-order-mark preamble, which StreamWriter can write
                // at the start of the stream.
                encoding = Encoding.UTF8;
            }
            return new StreamWriter(stream, encoding);
        }

        /// <summary>
        /// Reads all lines.
        /// <para>
        /// Automatically call dispose when complete.
        /// </para>
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static IEnumerable<string> ReadLines(this Stream stream)
        {
            // Disposing the reader closes the stream. Returning inside the using works only
            // because ReadLines collects all lines into a list first; a lazily yielded sequence
            // would be read after disposal.
            using (StreamReader streamReader = stream.CreateStreamReader())
            {
                return streamReader.ReadLines();
            }
        }


        /// <summary>
        /// Reads to end as string.
        /// <para>
        /// Automatically call dispose when complete.
        /// </para>
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static string ReadToEnd(this Stream stream)
        {
            using (StreamReader streamReader = stream.CreateStreamReader())
            {
                return streamReader.ReadToEnd();
            }
        }


        /// <summary>
        /// Appends all text.
        /// <para>
        /// Automatically call dispose when complete.
        /// </para>
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="contents">The contents.</param>
        /// <param name="leaveOpen">if set to <c>true</c> [leave open].</param>
        public static void AppendAllText(this Stream stream, string contents, bool leaveOpen = false)
        {
            // The writer is left undisposed so the stream stays open; Flush is needed because
            // StreamWriter buffers text that would otherwise never reach the stream.
            if (leaveOpen)
            {
                StreamWriter streamWriter = stream.CreateStreamWriter();
                streamWriter.Write(contents);
                streamWriter.Flush();
            }
            else
            {
                // Disposing the writer flushes it and also closes the stream.
                using (StreamWriter streamWriter = stream.CreateStreamWriter())
                {
                    streamWriter.Write(contents);
                }
            }
        }


        /// <summary>
        /// Appends all text.
        /// <para>
        /// Automatically call dispose when complete.
        /// </para>
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="contents">The contents.</param>
        /// <param name="leaveOpen">if set to <c>true</c> [leave open].</param>
        public static void AppendAllText(this Stream stream, string[] contents, bool leaveOpen = false)
        {
            if (leaveOpen)
            {
                StreamWriter streamWriter = stream.CreateStreamWriter();
                // A null contents array throws here; every item, including the last, gets its own
                // line terminator.
                foreach (string item in contents)
                {
                    streamWriter.WriteLine(item);
                }
                streamWriter.Flush();
            }
            else
            {
                using (StreamWriter streamWriter = stream.CreateStreamWriter())
                {
                    foreach (string item in contents)
                    {
                        streamWriter.WriteLine(item);
                    }
                }
            }
        }


        /// <summary>
        /// Serializes the specified object to the <see cref="Stream" />.
        /// <para>
        /// Stream must be open/in available state.
        /// </para>
        /// <para>
        /// Closing the stream must be handled by the caller.
        /// </para>
        /// </summary>
        /// <param name="stream">The object.</param>
        /// <param name="objectToSerialize"></param>
        public static void Serialize(this Stream stream, object objectToSerialize)
        {
            stream.ValidateIsNotDefault("stream");

            // Only the stream is validated; a null objectToSerialize throws NullReferenceException
            // at GetType. The stream is left open and not rewound.
            var serializer = new XmlSerializer(objectToSerialize.GetType());
            serializer.Serialize(stream, objectToSerialize);
        }


        /// <summary>
        /// Reads all bytes.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static byte[] ReadAllBytes(this Stream stream)
        {
            const int bufferSize = 65536;

            var buffer = new byte[bufferSize];

            using (var memStream = new MemoryStream())
            {
                int count;
                // Reads from the current position to the end; the stream is not rewound before or
                // after.
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memStream.Write(buffer, 0, count);
                }
                
                return memStream.ToArray();
            }
        }


        /// <summary>
        /// Checks to see if the assumed XML stream begins the XML
        /// (but does not make any attempt to validate the whole thing)
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static bool ContainsXmlElements(this Stream stream)
        {
            // Reading Position throws NotSupportedException on a non-seekable stream, so this
            // method needs a seekable stream.
            long start = stream.Position;
            try
            {

                // XmlReader.Create over a Stream leaves the stream open on dispose by default, so
                // the finally block can still reset Position.
                using (var reader = XmlReader.Create(stream))
                {
                    // MoveToContent skips the XML declaration, whitespace, comments and processing
                    // instructions; malformed input throws XmlException, and Position is still
                    // restored.
                    reader.MoveToContent();
                    return reader.NodeType == XmlNodeType.Element;
                }
            }
            finally
            {
                stream.Position = start;
            }
        }
    }
}
