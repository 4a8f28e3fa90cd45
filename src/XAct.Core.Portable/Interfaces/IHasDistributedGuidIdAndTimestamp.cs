namespace XAct
{
    /// <summary>
    /// Contract for an entity with a distributed Guid identifier and a concurrency timestamp.
    /// </summary>
    public interface IHasDistributedGuidIdAndTimestamp : IHasDistributedGuidId
    {
        byte[] Timestamp { get; set; }
    }
}
