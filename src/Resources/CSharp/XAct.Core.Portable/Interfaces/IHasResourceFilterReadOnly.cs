namespace XAct
{
    /// <summary>
    /// Contract for an object that names the resource filter its texts are found under.
    /// </summary>
    public interface IHasResourceFilterReadOnly
    {
        string ResourceFilter { get; }
    }
}
