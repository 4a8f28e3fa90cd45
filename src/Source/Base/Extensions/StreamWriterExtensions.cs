namespace XAct
{
    using System.Collections;
    using System.IO;
    using XAct.Resources;

    /// <summary>
    /// Extensions for writing to a <see cref="TextWriter"/>.
    /// </summary>
    public static class StreamWriterExtensions
    {
        /// <summary>
        /// Writes each item of the list as a line.
        /// </summary>
        /// <param name="streamOrTextWriter">The stream as Or <see cref="TextWriter" /> instance.</param>
        /// <param name="enumerableList">The enumerable list.</param>
        public static void WriteLines(TextWriter streamOrTextWriter, IEnumerable enumerableList)
        {
            streamOrTextWriter.ValidateIsNotDefault("streamOrTextWriter");
            enumerableList.ValidateIsNotDefault("enumerableList");
            foreach (var item in enumerableList)
            {
                // Null items are written as an empty line, keeping exactly one output line per
                // item; other items are written with their ToString.
                streamOrTextWriter.WriteLine(item == null ? null : item.ToString());
            }

        }
    }
}
