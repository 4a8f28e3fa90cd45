/*
 * Tests the text helpers: CSV separator detection, stream and writer IO, string-array guards and
 * joining, and regular-expression utilities. All input is built in memory with StringReader,
 * MemoryStream or StringWriter. Note is a one-property fixture whose serialized form is searched
 * for a Text element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace XAct.Tests
{
    public class Note
    {
        public string Text { get; set; }
    }

    public class TextTests
    {
        // Job 21
        [Fact]
        public void Job21_DetectsTheCsvSeparatorOutsideQuotes()
        {
            var separators = new[] {',', ';'};

            // Commas inside quotes do not count, so across the two lines the semicolon, the only
            // separator outside quotes, wins.
            Assert.Equal(';', new StringReader("a;b;\"x,y,z\"\n1;2;\"3,4,5\"\n").DetectCSVSeparator(2, separators));
            // A doubled quote is an escaped quote inside a field, so the semicolon in the second
            // line stays quoted and the comma decides.
            Assert.Equal(',', new StringReader("a,\"b;c\"\n\"d\"\"e;f\",g\n").DetectCSVSeparator(5, separators));
            // When no candidate appears outside quotes, the result is the null character.
            Assert.Equal('\0', new StringReader("abc\n").DetectCSVSeparator(1, separators));
            Assert.Throws<ArgumentNullException>(() => ((TextReader) null).DetectCSVSeparator(1, separators));
        }

        // Job 22
        [Fact]
        public void Job22_StreamAndTextIO()
        {
            var source = new MemoryStream(Encoding.UTF8.GetBytes("one\ntwo"));
            var copy = new MemoryStream();
            // CopyStreamFrom returns the number of bytes copied: seven for "one", a newline and
            // "two".
            Assert.Equal(7, copy.CopyStreamFrom(source));
            // Rewinds the copy so ReadLines starts at the beginning.
            copy.Position = 0;
            Assert.Equal(new[] {"one", "two"}, copy.ReadLines());
            // source has already been read to its end, so fresh streams over its bytes are used.
            Assert.Equal("one\ntwo", new MemoryStream(source.ToArray()).ReadToEnd());
            Assert.Equal(source.ToArray(), new MemoryStream(source.ToArray()).ReadAllBytes());

            var appended = new MemoryStream();
            // leaveOpen keeps the stream usable for the next call. A single string gets no
            // newline, while the array form ends each item with one, giving "ab", a newline, "c"
            // and a newline.
            appended.AppendAllText("a", leaveOpen: true);
            appended.AppendAllText(new[] {"b", "c"});
            Assert.Equal("ab" + System.Environment.NewLine + "c" + System.Environment.NewLine, new MemoryStream(appended.ToArray()).ReadToEnd());

            var xml = new MemoryStream();
            xml.Serialize(new Note {Text = "hi"});
            xml.Position = 0;
            // ContainsXmlElements leaves the position where it was, as the next assertion checks.
            Assert.True(xml.ContainsXmlElements());
            Assert.Equal(0, xml.Position);
            Assert.Contains("<Text>hi</Text>", xml.ReadToEnd());

            var writer = new StringWriter();
            // Called in static form on a StringWriter; the lines go first and the serialized note
            // follows on the same writer.
            StreamWriterExtensions.WriteLines(writer, new object[] {1, "x"});
            writer.Serialize(new Note {Text = "yo"});
            var lines = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(writer.ToString()))).ReadLines().ToList();
            Assert.Equal(new[] {"1", "x"}, lines.Take(2));
            Assert.Contains("<Text>yo</Text>", string.Join("", lines));
        }

        // Job 23
        [Fact]
        public void Job23_StringArraysAreValidatedAndJoined()
        {
            new[] {"a", "bc"}.IsNotNullOrEmpty("names", 2, 2);
            new[] {"a"}.StringArrayNotNullOrEmpty("names");

            // A null array gives ArgumentNullException, while an empty array or a blank or null
            // element gives ArgumentException.
            Assert.Throws<ArgumentNullException>(() => ((string[]) null).StringArrayNotNullOrEmpty("names"));
            Assert.Throws<ArgumentException>(() => new string[0].StringArrayNotNullOrEmpty("names"));
            Assert.Throws<ArgumentException>(() => new[] {"a", " "}.StringArrayNotNullOrEmpty("names"));
            Assert.Throws<ArgumentException>(() => new[] {"a", null}.StringArrayNotNullOrEmpty("names"));
            // The range failure names the parameter that was passed in.
            Assert.Equal("names", Assert.Throws<ArgumentOutOfRangeException>(() => new[] {"abc"}.IsNotNullOrEmpty("names", 1, 2)).ParamName);

            // JoinSafely turns null input into an empty string and uses a comma when the separator
            // is null.
            Assert.Equal(string.Empty, ((string[]) null).JoinSafely("-"));
            Assert.Equal("a,b", new[] {"a", "b"}.JoinSafely(null));
            Assert.Equal("a-b", new List<string> {"a", "b"}.JoinSafely("-"));
            Assert.Equal(string.Empty, ((IEnumerable<string>) null).JoinSafely("-"));
        }

        // Job 24
        [Fact]
        public void Job24_RegularExpressions()
        {
            // Static call form, in which each run of digits becomes one dash.
            Assert.Equal("a-b-c", StringRegexExtensions.Replace("a1b22c", @"\d+", "-"));
            // The pattern "(" is invalid, and this Replace returns the input unchanged instead of
            // throwing.
            Assert.Equal("a(b", StringRegexExtensions.Replace("a(b", "(", "x"));

            string[] results;
            // Group 2 of each match is collected, giving the values after each equals sign.
            Assert.True("k1=v1;k2=v2".MatchMulti(@"(\w+)=(\w+)", 2, out results));
            Assert.Equal(new[] {"v1", "v2"}, results);
            // No match gives false, while an invalid pattern throws ArgumentException.
            Assert.False("".MatchMulti(@"\w", 0, out results));
            Assert.Throws<ArgumentException>(() => "x".MatchMulti("(", 0, out results));

            Assert.Equal("42", "abc42".FindMatches(@"\d+").Value);
            Assert.Throws<ArgumentException>(() => "x".FindMatches("["));

            // ? stands for one character and * for any run, matched against the whole name, so a
            // longer stem or an extra prefix fails.
            string wildcard = "file?.*".WildcardPatternToRegexPattern();
            Assert.True("file1.txt".IsAMatch(wildcard));
            Assert.False("file12.txt".IsAMatch(wildcard));
            Assert.False("myfile1.txt".IsAMatch(wildcard));
            Assert.Throws<ArgumentNullException>(() => "".WildcardPatternToRegexPattern());

            // Patterns in the list match ignoring case; a null list gives false and an empty input
            // throws.
            Assert.True("Home.aspx".IsInRegexList(new[] {@"\.ashx$", @"\.ASPX$"}));
            Assert.False("Home.aspx".IsInRegexList(null));
            Assert.Throws<ArgumentNullException>(() => "".IsInRegexList(new[] {"x"}));

            // RegexMatch ignores case, and a null pattern gives false.
            Assert.True("ABC".RegexMatch("^abc$"));
            Assert.False("ABC".RegexMatch(null));

            // The leap day passes while month 13 or a leading stray character fails.
            Assert.True(StringRegexExtensions.IsValidDate("2024-02-29"));
            Assert.False(StringRegexExtensions.IsValidDate("2024-13-01"));
            Assert.False(StringRegexExtensions.IsValidDate("x2024-01-01"));
            Assert.True(StringRegexExtensions.IsValidInteger("-12"));
            Assert.False(StringRegexExtensions.IsValidInteger("1.5"));
            Assert.True(StringRegexExtensions.IsValidUnsignedInteger("12"));
            Assert.False(StringRegexExtensions.IsValidUnsignedInteger("-12"));
            Assert.True(StringRegexExtensions.IsValidVariableName("_name1"));
            Assert.False(StringRegexExtensions.IsValidVariableName("1name"));
            Assert.False(StringRegexExtensions.IsValidVariableName("my name"));
        }
    }
}
