using System;
using XAct.Domain.Repositories.Configuration;
using XAct.Services;
using XAct.State;

namespace XAct.Domain.Repositories
{
    /// <summary>
    /// A service for initiating UnitOfWork instances
    /// for persistence purposes and, if neccesary,
    /// to commit the persistance of the state of
    /// any objects that the current <see cref="IUnitOfWork"/>
    /// is aware of.
    /// <para>
    /// Register an  implementation of <see cref="IUnitOfWork"/> 
    /// in IoC with a <see cref="DefaultBindingImplementationAttribute"/>
    /// explicitly specifying a <see cref="BindingLifetimeType"/> of
    /// <see cref="BindingLifetimeType.SingletonPerWebRequestScope"/>.
    /// Doing so will ensure that once a Repository is returned in
    /// the context of a thread (HttpRequest, etc.), it will be
    /// maintained in the Thread.Items collection establishing
    /// the boundary the UnitOfWork instance will maintain.
    /// </para>
    /// </summary>
    [DefaultBindingImplementation(typeof(IUnitOfWorkService), BindingLifetimeType.SingletonPerWebRequestScope, Priority.Low)]
    public class UnitOfWorkService : IUnitOfWorkService
    {
        private readonly IContextStateService _contextStateService;
        private readonly IUnitOfWorkServiceConfiguration _unitOfWorkServiceConfiguration;
        /// <summary>
        /// RegisterFactory sets this. While it is null, GetCurrent uses the configuration's factory
        /// delegate instead.
        /// </summary>
        private Func<IUnitOfWork> _factoryMethod;

        public IUnitOfWorkServiceConfiguration Configuration
        {
            get { return _unitOfWorkServiceConfiguration; }
        }

        

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitOfWorkService"/> class.
        /// </summary>
        /// <param name="contextStateService">The context state service.</param>
        /// <param name="unitOfWorkServiceConfiguration">The configuration.</param>
        public UnitOfWorkService(IContextStateService contextStateService, IUnitOfWorkServiceConfiguration unitOfWorkServiceConfiguration)
        {
            _contextStateService = contextStateService;
            _unitOfWorkServiceConfiguration = unitOfWorkServiceConfiguration;
        }





        /// <summary>
        /// Registers a delegate that returns an instance
        /// of an implementation 
        /// of <see cref="IUnitOfWork"/> that matches
        /// the type of the <see cref="IContext"/>
        /// that the UnitOfWork service is expected to
        /// return.
        /// <para>
        /// Implementations are to register the factory delegate on their
        /// implementation of IUnitOfWork.
        /// </para>
        /// </summary>
        public void RegisterFactory<TContext>(Func<IUnitOfWork> contextFactoryDelegate)  where TContext:IContext
        {
            // TContext serves only as a constraint. Each call replaces the previous delegate, so
            // only the last registration is used.
            _factoryMethod = contextFactoryDelegate;
        }


        /// <summary>
        /// Gets or sets the current <see cref="IUnitOfWork" />.
        /// </summary>
        /// <value>
        /// The currentUnitOfWork.
        /// </value>
        public IUnitOfWork Current
        {
            get { return GetCurrent(); }
            set { SetCurrent(value); }
        }


        /// <summary>
        /// Gets the current <see cref="IUnitOfWork"/>.
        /// <para>
        /// Takes into account <see cref="ServiceLocatorThreadScope"/>.
        /// </para>
        /// </summary>
        /// <returns></returns>
        public IUnitOfWork GetCurrent()
        {
            // A unit of work from ServiceLocatorThreadScope on this thread takes precedence and is
            // never written into context state.
            if (ServiceLocatorThreadScope.ThreadUnitOfWork != null)
            {
                return ServiceLocatorThreadScope.ThreadUnitOfWork;
            }

            // This key must stay identical to the one in SetCurrent, or values set there will not
            // be found here.
            var address = "XAct.Lib.UnitOfWork";

            // The 'as' cast treats a stored value that is not an IUnitOfWork as absent, so a new
            // one is created and overwrites it.
            IUnitOfWork unitOfWork = _contextStateService.Items[address] as IUnitOfWork;

            if (unitOfWork == null)
            {
                // A delegate registered through RegisterFactory wins over the configured one.
                Func<IUnitOfWork> method = _factoryMethod ?? _unitOfWorkServiceConfiguration.FactoryDelegate;

                //Fire factory and get it to respond from wherever
                unitOfWork = method();
                //Set it in the context -- again, from whereever:
                _contextStateService.Items[address] = unitOfWork;
            }

            return unitOfWork;
        }

        /// <summary>
        /// Sets the current <see cref="IUnitOfWork" />.
        /// <para>
        /// Does <b>not</b> take into account <see cref="ServiceLocatorThreadScope"/>.
        /// </para>
        /// </summary>
        public void SetCurrent(IUnitOfWork unitOfWork)
        {
            // Storing null here makes the next GetCurrent call create and store a new unit of
            // work.
            _contextStateService.Items["XAct.Lib.UnitOfWork"] = unitOfWork;
        }
    }
}
