using System;
using XAct.Domain.Repositories.Configuration;

namespace XAct.Domain.Repositories
{
    /// <summary>
    /// The specialized <see cref="ServiceLocatorThreadScope"/>
    /// explicitly designed to allow the creation/destruction in
    /// static scope, of instances of UnitOfWorks
    /// and Repositories.
    /// </summary>
    public class ServiceLocatorThreadScope : IDisposable
    {
        /// <summary>
        /// Gets or sets the unit of work.
        /// </summary>
        [ThreadStatic]
        public static IUnitOfWork ThreadUnitOfWork;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceLocatorThreadScope"/> class.
        /// </summary>
        public ServiceLocatorThreadScope() : this(DependencyResolver.Current.GetInstance<IUnitOfWorkServiceConfiguration>(true))
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceLocatorThreadScope" /> class.
        /// </summary>
        /// <param name="unitOfWorkServiceConfiguration">The unit of work service configuration.</param>
        public ServiceLocatorThreadScope(IUnitOfWorkServiceConfiguration unitOfWorkServiceConfiguration)
        {
            // The [ThreadStatic] field is seen only by the thread that built this scope. On that
            // thread, UnitOfWorkService.GetCurrent returns it ahead of any unit of work held in
            // context state.
            ThreadUnitOfWork = unitOfWorkServiceConfiguration.FactoryDelegate.Invoke();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // This clears only the calling thread's copy. Afterwards GetCurrent falls back to
            // context state and the factory.
            ThreadUnitOfWork = null;
        }
    }
}
