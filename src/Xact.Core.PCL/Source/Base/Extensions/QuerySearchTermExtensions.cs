namespace XAct
{
    using XAct.Messages;

    /// <summary>
    /// Extensions to the <see cref="IQuerySearchTerm"/>
    /// </summary>
    public static class QuerySearchTermExtensions
    {

        /// <summary>
        /// Sets the <see cref="IQuerySearchTerm.Value"/> to the value of <see cref="IQuerySearchTerm.Text"/>
        /// parsed to type <typeparamref name="T"/>.
        /// <para>
        /// If the parsing fails, the <paramref name="defaultValue"/> is used.
        /// </para>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="querySearchTerm">The query search term.</param>
        /// <param name="defaultValue">The default value.</param>
        public static void TryParse<T>(this IQuerySearchTerm querySearchTerm, T defaultValue)
        {
            // Value is overwritten on every call; what is stored for unparsable Text depends on
            // the string TryParse extension and defaultValue.
            querySearchTerm.Value = querySearchTerm.Text.TryParse(defaultValue);
        }

        /// <summary>
        /// Sets the <see cref="IQuerySearchTerm.Value"/> to the value of <see cref="IQuerySearchTerm.Text"/>
        /// converted into type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="querySearchTerm">The query search term.</param>
        public static void ConvertTo<T>(this IQuerySearchTerm querySearchTerm)
        {
            // The assignment happens only after ConvertTo returns, so if the conversion throws,
            // Value keeps its previous content.
            querySearchTerm.Value = querySearchTerm.Text.ConvertTo<T>();
        }

    }
}
