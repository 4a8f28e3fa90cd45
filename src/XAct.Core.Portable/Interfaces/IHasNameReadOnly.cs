namespace XAct
{
    /// <summary>
    /// Contract for an entity with a readable name.
    /// </summary>
    public interface IHasNameReadOnly
    {
        string Name { get; }
    }
}
