namespace XAct
{
    /// <summary>
    /// Contract for an entity that can be enabled or disabled.
    /// </summary>
    public interface IHasEnabled
    {
        bool Enabled { get; set; }
    }
}
