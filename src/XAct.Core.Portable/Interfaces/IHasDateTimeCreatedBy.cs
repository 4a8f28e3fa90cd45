namespace XAct
{
    /// <summary>
    /// Contract for an entity that records who created it.
    /// </summary>
    public interface IHasDateTimeCreatedBy
    {
        string CreatedBy { get; set; }
    }
}
