namespace XAct
{
    /// <summary>
    /// Marker for an entity that records when it was created.
    /// </summary>
    public interface IHasDateTimeCreatedOnUtc
    {
    }
}
