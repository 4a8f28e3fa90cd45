namespace XAct
{
    /// <summary>
    /// Contract for an object that names a resource by filter and key.
    /// </summary>
    public interface IHasResourceFilterAndKeyReadOnly : IHasResourceFilterReadOnly, IHasResourceKeyReadOnly
    {
    }
}
