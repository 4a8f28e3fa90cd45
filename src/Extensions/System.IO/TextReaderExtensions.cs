using System.IO;



namespace XAct
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Extensions to the <see cref="TextReader"/>
    /// </summary>
    public static class TextReaderExtensions
    {

        /// <summary>
        /// Detects the CSV separator, from a <see cref="TextReader"/>,
        /// based on the amount of times a candidate separator occur in a 
        /// supplied numer of lines.
        /// <para>
        /// NOTE: Assumes line returns are '\n' alone!.
        /// </para>
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="rowCount">The number of lines to sniff though to determine the csv separater.</param>
        /// <param name="separators">The list of candidates for csv separators to count (comma &amp; semicolon are the most likely...).</param>
        /// <returns></returns>
        public static char DetectCSVSeparator(this TextReader reader, int rowCount, IList<char> separators)
        {
            reader.ValidateIsNotDefault("reader");

            // One counter per candidate, index-aligned with separators, so counters[p] counts
            // separators[p].
            IList<int> counters = new int[separators.Count];
            int i = 0; bool inString = false, firstChar = true;
            while (i < rowCount)
            {
                int chi = reader.Read();
                switch (chi)
                {
                    case '\"':
                        if (inString)
                        {
                            // Inside a quoted field a doubled quote is an escaped quote and is
                            // consumed here; a single quote closes the field.
                            if (reader.Peek() != '\"') // '"""' 
                                inString = false;
                            else
                                reader.Read(); // '""'
                        }
                        else
                        {
                            // A quote opens a quoted field only as a field's first character;
                            // later quotes count as plain text.
                            if (firstChar) inString = true;
                        }
                        break;
                    case -1:
                        // End of stream ends the scan early, even when fewer than rowCount lines
                        // were read.
                        i = rowCount;
                        break;
                    case '\n':
                        if (!inString)
                        {
                            ++i;
                            firstChar = true;
                            // Skipping the reset below keeps firstChar true, so the next character
                            // starts a new field.
                            continue;
                        }
                        break;
                    default:
                        if (!inString)
                        {
                            int p = separators.IndexOf((char)chi);
                            if (p != -1)
                            {
                                counters[p]++;
                                firstChar = true;
                                continue;
                            }
                        }
                        break;
                }
                if (firstChar) firstChar = false;
            }
            // Ties go to the earliest candidate in separators; with no hits at all '\0' is
            // returned. An empty separators list makes Max throw.
            int max = counters.Max();
            return max == 0 ? '\0' : separators[counters.IndexOf(max)];
        }


    }
}
