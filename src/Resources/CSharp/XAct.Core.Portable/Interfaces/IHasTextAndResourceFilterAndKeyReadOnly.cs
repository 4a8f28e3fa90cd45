namespace XAct
{
    /// <summary>
    /// Contract for an object that has either a text, or a resource filter and key to find it by.
    /// </summary>
    public interface IHasTextAndResourceFilterAndKeyReadOnly : IHasResourceFilterAndKeyReadOnly, IHasUseResourceFilterAndKeyReadOnly
    {
        string Text { get; }
    }
}
