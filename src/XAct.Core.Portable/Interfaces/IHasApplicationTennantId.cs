namespace XAct
{
    /// <summary>
    /// Contract for an entity that belongs to an application tennant.
    /// </summary>
    public interface IHasApplicationTennantId
    {
        System.Guid ApplicationTennantId { get; set; }
    }
}
