namespace XAct
{
    /// <summary>
    /// Contract for an entity with an identifier of type <typeparamref name="TId"/>.
    /// </summary>
    public interface IHasId<TId>
    {
        TId Id { get; set; }
    }
}
