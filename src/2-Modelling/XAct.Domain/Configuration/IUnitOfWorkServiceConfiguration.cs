using System;

namespace XAct.Domain.Repositories.Configuration
{
    /// <summary>
    /// Contract for the configuration of the <see cref="IUnitOfWorkService"/>.
    /// </summary>
    public interface IUnitOfWorkServiceConfiguration
    {
        /// <summary>
        /// Gets or sets the factory that creates a unit of work.
        /// </summary>
        Func<IUnitOfWork> FactoryDelegate { get; set; }
    }
}
