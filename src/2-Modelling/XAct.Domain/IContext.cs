namespace XAct.Domain.Repositories
{
    /// <summary>
    /// Contract for the persistence context that a unit of work wraps.
    /// </summary>
    public interface IContext
    {
    }
}
