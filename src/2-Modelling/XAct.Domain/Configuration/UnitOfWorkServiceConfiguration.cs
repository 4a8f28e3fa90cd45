using System;
using XAct.Services;

namespace XAct.Domain.Repositories.Configuration
{
    /// <summary>
    /// The configuration of the <see cref="IUnitOfWorkService"/>.
    /// </summary>
    [DefaultBindingImplementation(typeof(IUnitOfWorkServiceConfiguration), BindingLifetimeType.SingletonScope)]
    public class UnitOfWorkServiceConfiguration : IUnitOfWorkServiceConfiguration
    {
        /// <summary>
        /// Gets or sets the factory that creates a unit of work.
        /// </summary>
        public Func<IUnitOfWork> FactoryDelegate { get; set; }
    }
}
