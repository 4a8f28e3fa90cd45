namespace XAct
{
    /// <summary>
    /// Marker for an entity defined by this library.
    /// </summary>
    public interface IHasXActLibEntity
    {
    }
}
