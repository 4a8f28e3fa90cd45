namespace XAct.Messages
{
    /// <summary>
    /// A search term: the text as entered, and its parsed value.
    /// </summary>
    public class QuerySearchTerm : IQuerySearchTerm
    {
        public string Text { get; set; }

        public object Value { get; set; }
    }
}
