namespace XAct
{
    /// <summary>
    /// Contract for an entity with a title.
    /// </summary>
    public interface IHasTitle
    {
        string Title { get; set; }
    }
}
