using System;
using XAct.Domain.Repositories.Configuration;

namespace XAct.Domain.Repositories
{
    /// <summary>
    /// Contract for a service that gives the <see cref="IUnitOfWork"/> of the current context.
    /// </summary>
    public interface IUnitOfWorkService
    {
        /// <summary>
        /// Gets the configuration, holding the factory that creates a unit of work.
        /// </summary>
        IUnitOfWorkServiceConfiguration Configuration { get; }

        /// <summary>
        /// Registers a delegate that creates a unit of work for the given type of context.
        /// </summary>
        void RegisterFactory<TContext>(Func<IUnitOfWork> contextFactoryDelegate) where TContext : IContext;

        /// <summary>
        /// Gets or sets the current <see cref="IUnitOfWork"/>.
        /// </summary>
        IUnitOfWork Current { get; set; }

        /// <summary>
        /// Gets the current <see cref="IUnitOfWork"/>, creating it if there is none.
        /// </summary>
        IUnitOfWork GetCurrent();

        /// <summary>
        /// Sets the current <see cref="IUnitOfWork"/>.
        /// </summary>
        void SetCurrent(IUnitOfWork unitOfWork);
    }
}
