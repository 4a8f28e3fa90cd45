namespace XAct.Messages
{
    /// <summary>
    /// Contract for a search term: the text as entered, and its parsed value.
    /// </summary>
    public interface IQuerySearchTerm
    {
        string Text { get; set; }

        object Value { get; set; }
    }
}
