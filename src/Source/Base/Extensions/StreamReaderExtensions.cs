namespace XAct
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using XAct.Resources;

    /// <summary>
    /// Extensions to the <see cref="StreamReader"/> class.
    /// </summary>
    public static class StreamReaderExtensions
    {
        /// <summary>
        /// Reads all lines from the stream.
        /// </summary>
        public static IEnumerable<string> ReadLines(this StreamReader streamReader)
        {
            streamReader.ValidateIsNotDefault("streamReader");

            // Lines are buffered eagerly into a list, so the whole stream is read before returning
            // and the reader may be disposed afterwards.
            IList<string> lines = new List<string>();
            while (true)
            {
                string line = streamReader.ReadLine();
                // ReadLine returns null only at end of stream; blank lines come back as empty
                // strings and are kept.
                if (line == null)
                {
                    break;
                }
                lines.Add(line);
            }
            return lines;
        }
    }
}
