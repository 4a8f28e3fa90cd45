using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using XAct.Diagnostics;

namespace XAct
{
    /// <summary>
    /// Extension methods for Dictionaries, 
    /// aimed at simplifying two common needs:
    /// Reduce the need to do check for non-null keys.
    /// 
    /// </summary>
    public static class IDictionaryExtensions
    {
        private static readonly CultureInfo _currentCulture = CultureInfo.CurrentCulture;


        /// <summary>
        /// Gets a value from a (loose Or Dictionary) regardless of whether the given key
        /// exists.
        /// <para>
        /// <para>
        /// If the tag does not exist, it will then try a second (alternate) tag.
        /// Failing both, a null is returned.
        /// </para>
        /// <para>
        /// Note that the original DotNet class
        /// <see cref="System.Collections.Generic.Dictionary{TKey,TValue}.TryGetValue"/>
        /// method has a slightly different signature (changing the order of params,
        /// and seems to be missing a second alternate tag param.
        /// </para>
        /// </para>
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="caseInsensitive">if set to <c>true</c> [case insensitive].</param>
        /// <param name="oneAlternateTag">The one alternate tag.</param>
        /// <returns></returns>
        public static object GetValue(this IDictionary dictionary, object tag, bool caseInsensitive,
                                               params object[] oneAlternateTag)
        {
            dictionary.ValidateIsNotDefault("dictionary");


            object result = null;
            //Set up a possible second tag if the first one is not found:
            object alternateTag = oneAlternateTag.Length > 0 ? oneAlternateTag[0] : null;


            if (caseInsensitive)
            {
                // In case-insensitive mode the tag and every key must be strings; a non-string
                // fails the cast.
                tag = ((string)tag).ToUpper();

                //Reset,just in case... (ie ="" vs null)
                alternateTag = (alternateTag != null) &&
                               (string)alternateTag != string.Empty
                                   ? ((string)alternateTag).ToUpper()
                                   : "<not_set>";

                // An exact tag match breaks out at once, while an alternate match keeps scanning,
                // so the primary tag wins even when the alternate key comes earlier in enumeration
                // order.
                foreach (DictionaryEntry entry in dictionary)
                {
                    // Both sides are upper-cased with the current culture, so "abc" and "ABC"
                    // match.
                    string key = ((string)entry.Key).ToUpper();

                    if (key == tag.ToString())
                    {
                        result = entry.Value;
                        break;
                    }
                    // The alternate is never null here because of the placeholder above, so
                    // ToString cannot throw.
                    if (key == alternateTag.ToString())
                    {
                        result = entry.Value;
                    }
                }
            }
            else
            {
                // A key stored with a null value is treated like a missing key, so the alternate
                // tag is then tried.
                result = dictionary[tag];

                if ((result == null) && (alternateTag != null))
                {
                    result = dictionary[alternateTag];
                }
            }
            return result;
        }



        /// <summary>
        /// Clones the specified source.
        /// <para>
        /// Useful at times when you need to debug what has been changed in a dictionary (source) after another class
        /// changed it... so you can keep a copy of the original (target)
        /// </para>
        /// <para>
        /// Note: shallow copy (new copy of the dictionary, rather than a new copy of the dictionary items (not possible to do both).
        /// </para>
        /// </summary>
        public static void Clone<TKey, TValue>(this IDictionary<TKey, TValue> source, IDictionary<TKey, TValue> target)
        {
            source.ValidateIsNotDefault("source");
            target.ValidateIsNotDefault("target");

            // Clearing first leaves the target with exactly the source's entries. If source and
            // target are the same instance, this empties it and nothing is copied.
            target.Clear();
            foreach (KeyValuePair<TKey, TValue> kvp in source)
            {
                // The indexer is used rather than Add, so keys already present in the target
                // cannot throw.
                target[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// Traces the specified dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="traceLevel">The trace level.</param>
        public static void Trace(
            this IDictionary dictionary, TraceLevel traceLevel = TraceLevel.Verbose)
        {
            ITracingService tracingService = DependencyResolver.Current.GetInstance<ITracingService>(true);

            foreach (DictionaryEntry kvp in dictionary)
            {
                tracingService.Trace(traceLevel, "{0}='{1}'", kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Joins the specified dictionary safely
        /// so one never gets the string: "System.Collections.Generic....".
        /// <para>
        /// Usage:  
        /// <code>
        /// <![CDATA[
        /// Dictionary<string,string> dic.Add("a","1");dic.Add("b","2");
        /// Debug.WriteLine(
        ///    dic.JoinSafely(";",":"));
        /// ]]>
        ///</code>
        /// </para>
        /// <para>
        /// Result: "a:1;b:2".
        /// </para>
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="separator">The separator.</param>
        /// <param name="separator2">The separator2.</param>
        /// <returns></returns>
        /// <internal> 
        /// Note: introduction to StringBuilder recommended with some values.
        /// Then some testing
        ///  5 items x100000: 0+/-1 ms
        /// 10 items x100000: 0+/-1 ms
        /// 20 items x100000: 5 ms
        /// 30 items x 10000: 5 ms
        /// String http://stackoverflow.com/a/2921953/1337877
        /// </internal>
        public static string JoinSafely (
            this IDictionary dictionary, string separator = ";", string separator2 = ":")
        {
            // An explicit null separator falls back to the default, just like an omitted one.
            separator = separator ?? ";";
            separator2 = separator2 ?? ":";

            StringBuilder sb = new StringBuilder();


            foreach (DictionaryEntry kvp in dictionary)
            {
                // Each pair is prefixed with the separator, and the leading one is stripped
                // afterwards. For example, a=1,b=2 builds ";a:1;b:2", which becomes "a:1;b:2".
                sb.Append(separator);
                sb.Append(kvp.Key);
                sb.Append(separator2);
                sb.Append(kvp.Value);
            }

            // An empty dictionary yields an empty string, and the builder is left untouched.
            if (sb.Length > 0)
            {
                sb.Remove(0, separator.Length);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Equivalent of normal TryGetValue method, but takes multiple keys.
        /// </summary>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="result">The result.</param>
        /// <param name="keys">The keys.</param>
        /// <returns></returns>
        public static bool TryGetValue <TKey, TValue>
            (this IDictionary<TKey, TValue> dictionary, out TValue result, params TKey[] keys)
        {

            // Keys are tried in the given order, and the first hit wins.
            foreach (TKey key in keys)
            {
                if (dictionary.TryGetValue(key, out result))
                {
                    return true;
                }
            }
            // The out parameter must be assigned on every path. With no keys or no match, the
            // result is default and the method returns false.
            result = default(TValue);
            return false;
        }

    }
}
