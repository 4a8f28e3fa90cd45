namespace XAct.Domain.Repositories
{
    /// <summary>
    /// Contract for a unit of work, created by the factory
    /// that the caller hands to the <see cref="IUnitOfWorkService"/>.
    /// </summary>
    public interface IUnitOfWork
    {
    }
}
