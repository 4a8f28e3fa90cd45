namespace XAct
{
    /// <summary>
    /// Contract for an entity whose enabled state can be read.
    /// </summary>
    public interface IHasEnabledReadOnly
    {
        bool Enabled { get; }
    }
}
