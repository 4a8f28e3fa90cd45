namespace XAct
{
    /// <summary>
    /// Contract for an entity with a display or processing order.
    /// </summary>
    public interface IHasOrder
    {
        int Order { get; set; }
    }
}
