namespace XAct
{
    /// <summary>
    /// Contract for an entity with a Guid identifier that can be generated on any machine.
    /// </summary>
    public interface IHasDistributedGuidId
    {
        System.Guid Id { get; set; }
    }
}
