namespace XAct
{
    /// <summary>
    /// Contract for an entity with a settable name.
    /// </summary>
    public interface IHasName
    {
        string Name { get; set; }
    }
}
