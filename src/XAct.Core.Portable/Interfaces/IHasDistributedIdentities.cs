namespace XAct
{
    /// <summary>
    /// Marker for an entity identified across machines.
    /// </summary>
    public interface IHasDistributedIdentities
    {
    }
}
