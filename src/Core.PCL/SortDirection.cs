namespace XAct
{
    /// <summary>
    /// The direction in which a comparer sorts.
    /// </summary>
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}
