namespace XAct.Resources
{
    using System.Globalization;

    /// <summary>
    /// The cultures the library formats its texts in.
    /// </summary>
    public static class Culture
    {
        /// <summary>
        /// Gets the culture exception messages are formatted in: the current UI culture.
        /// </summary>
        public static CultureInfo CurrentExceptionCulture
        {
            get { return CultureInfo.CurrentUICulture; }
        }
    }
}
