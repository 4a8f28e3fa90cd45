namespace XAct
{
    /// <summary>
    /// Contract for an object that exposes a current item.
    /// </summary>
    public interface IHasCurrentReadOnly<T>
    {
        T Current { get; }
    }
}
