namespace XAct
{
    /// <summary>
    /// Contract for an object that can be read-only.
    /// </summary>
    public interface IHasIsReadOnly
    {
        bool IsReadOnly { get; set; }
    }
}
