namespace XAct
{
    /// <summary>
    /// Contract for an entity that can be excluded.
    /// </summary>
    public interface IHasExcluded
    {
        bool Excluded { get; set; }
    }
}
