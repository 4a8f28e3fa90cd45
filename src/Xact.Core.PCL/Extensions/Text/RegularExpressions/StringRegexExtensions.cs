using System;
using System.Linq;
using System.Text.RegularExpressions;
using XAct.Text.RegularExpressions;

namespace XAct
{
    /// <summary>
    /// Patterns are compiled on every call; nothing here caches a Regex instance.
    /// </summary>
    public static class StringRegexExtensions
    {
        /// <summary>
        /// Replace the matching <paramref name="pattern"/> in <paramref name="text"/>
        /// with <paramref name="replacementText"/>.
        /// <para>
        /// NOTE: Returns the input <paramref name="text"/> if an exception is thrown.
        /// </para>
        /// </summary>
        /// <param name="text"></param>
        /// <param name="pattern"></param>
        /// <param name="replacementText"></param>
        /// <returns></returns>
        public static string Replace(this string text, string pattern, string replacementText)
        {
            // Any failure, including an invalid or null pattern or null text, returns the input
            // unchanged instead of throwing.
            try
            {
                var regex = new Regex(pattern);
                return regex.Replace(text, replacementText);
            }
            catch
            {
                return text;
            }
        }




        /// <summary>
        /// Matches an expression to retrieve a subset of a string.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="pattern"></param>
        /// <param name="matchGroupNumber"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public static bool MatchMulti(this string text, string pattern, int matchGroupNumber, out string[] results)
        {
            // Results stays null whenever false is returned.
            results = null;
            try
            {
                bool retval = false;
                // Null or empty text returns false before the pattern is parsed, so an invalid
                // pattern goes unnoticed here.
                if (text.IsNullOrEmpty())
                {
                    return false;
                }
                Regex regex = new Regex(pattern);
                var matchCollection = regex.Matches(text);
                if (matchCollection.Count > 0)
                {
                    retval = true;
                    results = new string[matchCollection.Count];
                    for (int i = 0; i < matchCollection.Count; i++)
                    {
                        // A group number beyond the pattern's groups yields an empty string rather
                        // than an exception.
                        results[i] = matchCollection[i].Groups[matchGroupNumber].Value;
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as ArgumentException, with the original as inner
                // exception.
                throw new ArgumentException(StringExtensions.FormatStringCurrentUICulture("Could not Regex the string with string and pattern given: {0}"
                    , pattern), ex);
            }
        }

        /// <summary>
        /// Matches an expression to retrieve a subset of a string.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static Match FindMatches(this string text, string pattern)
        {
            try
            {
                Regex regex = new Regex(pattern, RegexOptions.None);
                // Only the first match is returned; check Success, and use NextMatch for the rest.
                return regex.Match(text);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(StringExtensions.FormatStringCurrentUICulture("Could not Regex the string with string and pattern given: {0}"
                    , pattern), ex);
            }
        }




        /// <summary>
        /// Converts the WilcardPattern (*,?), into a Regex pattern.
        /// <para>
        /// Pattern is automatically surrounded by ^ and $
        /// </para>
        /// <para>
        /// <![CDATA[
        /// target.text.IsAMatch("Something (:somethingelse(:itsaresult:))".WildcardPatternToRegexPattern())
        /// ]]>
        /// </para>
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static string WildcardPatternToRegexPattern(this string pattern)
        {
            if (pattern.IsNullOrEmpty())
            {
                // Empty input also throws ArgumentNullException.
                throw new ArgumentNullException(nameof(pattern));
            }

            // Escaping first makes every other metacharacter literal. Only the escaped \* and \?
            // are turned back into wildcards. For example, "*.txt" becomes "^.*\.txt$".
            return "^" +
                   Regex.Escape(pattern)
                       .Replace(@"\*", ".*")
                       .Replace(@"\?", ".") + "$";
        }




        /// <summary>
        /// Determines whether any of the specified
        ///  <paramref name="source"/> up to the specified types matches the specified
        ///  <paramref name="patterns"/>.
        /// <para>
        /// Example:
        /// <![CDATA[
        /// cc.IsInRegexList(cc.IgnoreExtensions.HandlerExtensions.ControllerExtensions
        /// .ExtensionsPatterns);
        /// ]]>
        /// </para>
        /// </summary>
        /// <param name="source">The type to determine whether to match</param>
        /// <param name="patterns">The patterns to match.</param>
        /// <param name="regexOptions">Optional <see cref="RegexOptions"/> defaults to <see cref="RegexOptions.IgnoreCase"/></param>
        /// <returns>
        ///     <c>true</c> if any of the patterns match the string; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInRegexList(this string source, string[] patterns,
                                         RegexOptions regexOptions = RegexOptions.IgnoreCase)
        {
            if (source.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Null or empty patterns give false. Matches are unanchored, so a hit on any substring
            // counts, and the check stops at the first pattern that matches.
            return patterns != null &&
                patterns.Any(p=>Regex.Match(source, p, regexOptions).Success);
        }


        /// <summary>
        /// Determines whether a <paramref name="pattern" /> is a match on the text <paramref name="source" />.
        /// </summary>
        /// <param name="source">The source text.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="regexOptions">defaults to <see cref="RegexOptions.IgnoreCase" /> and <see cref="RegexOptions.CultureInvariant" />.</param>
        /// <returns><c>true</c> if the pattern matches; otherwise, <c>false</c>.</returns>
        public static bool RegexMatch(this string source, string pattern,
            RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)
        {
            if (source.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(source));
            }

            // A null or empty pattern gives false, even though an empty regex would match any
            // string.
            return pattern.IsNullOrEmpty() ? false : Regex.Match(source, pattern, regexOptions).Success;
        }



        /// <summary>
        /// Determines whether the source string is a match to the specified regex pattern.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="pattern">The pattern.</param>
        /// <returns></returns>
        public static bool IsAMatch(this string source, string pattern)
        {
            // Unanchored, with no null checks: null source or pattern throws from Regex.
            return Regex.IsMatch(source, pattern);
        }


        public static bool IsValidDate(string source)
        {

            // Regex.Match succeeds on any substring, so the whole string is validated only if the
            // pattern is anchored.
            return Regex.Match(source, CommonRegularExpressionPatterns.Validation.DateValidation).Success;
        }

        public static bool IsValidInteger(string source)
        {
            return Regex.Match(source, CommonRegularExpressionPatterns.CodeAnalysis.IntFragment).Success;
        }
        public static bool IsValidUnsignedInteger(string source)
        {
            return Regex.Match(source, CommonRegularExpressionPatterns.CodeAnalysis.UIntFragment).Success;
        }
        public static bool IsValidVariableName(string source)
        {
            return Regex.Match(source, CommonRegularExpressionPatterns.CodeAnalysis.VariableName).Success;
        }


    }
}
