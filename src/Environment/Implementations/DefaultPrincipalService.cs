namespace XAct.Environment.Implementations
{
    using System;
    using System.Reflection;
    using System.Security.Principal;
    using XAct.Services;

    /// <summary>
    /// Contract for a service to manage <see cref="IPrincipal"/>.
    /// </summary> 
    /// <internal>
    /// Rather than assigning a new implementation for a timezoned version,
    /// we can apply this pattern: wrap and overload. 
    /// NOte that everyone who want to implement the override for .Current
    /// will pass it as a IPrincipal
    /// </internal>
    [DefaultBindingImplementation(typeof(IDefaultPrincipalService), BindingLifetimeType.Undefined, Priority.Normal)]
    [DefaultBindingImplementation(typeof(IPrincipalService), BindingLifetimeType.Undefined, Priority.VeryLow)]
    // ReSharper disable once CheckNamespace
    public class DefaultPrincipalService : IDefaultPrincipalService
    {
        /// <summary>
        /// Key under which the principal is kept in the context state items; any other code reading
        /// that entry must use the same string.
        /// </summary>
        private const string _currentContextUserKey = "IPrincipal";

        private readonly XAct.State.IContextStateService _contextStateService;
        private readonly IEnvironmentService _environmentService;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultPrincipalService"/> class.
        /// </summary>
        /// <param name="contextStateService">The context state service.</param>
        /// <param name="environmentService">The environment service.</param>
        public DefaultPrincipalService(XAct.State.IContextStateService contextStateService, IEnvironmentService environmentService)
        {
            _contextStateService = contextStateService;
            _environmentService = environmentService;
        }

        /// <summary>
        /// Gets or sets the <see cref="IPrincipal"/>.
        /// </summary>
        /// <value>The user.</value>
        public IPrincipal Principal
        {
            get {
                // The cast gives null when the stored entry is not an IPrincipal.
                return _contextStateService.Items[_currentContextUserKey] as IPrincipal;
            }
            set
            {
                IPrincipal principal = value;

                // The HTTP context's User is written before the context state, so after a set both
                // hold the same principal, including a null one.
                SetHttpUserPropertyIfAvailable(principal);

                _contextStateService.Items[_currentContextUserKey] = principal;
            }
        }

        /// <summary>
        /// Gets the current user's login username.
        /// <para>
        /// Member defined in<see cref="IPrincipalService" />
        /// </para>
        /// </summary>
        /// <value>
        /// The current login username.
        /// </value>
        /// <remarks>Takes advantage of <see cref="IPrincipalService.Principal" />.</remarks>
        public string CurrentIdentityIdentifier
        {
            get { return Principal != null ? Principal.Identity.Name : null; }
        }
        private void SetHttpUserPropertyIfAvailable(IPrincipal principal)
        {
            object httpContext = _environmentService.HttpContext;
            if (httpContext != null)
            {
                // Reached by reflection because the environment service exposes the HTTP context
                // only as object; outside a web request it is null and only the context state is
                // written.
                PropertyInfo userProperty = httpContext.GetType().GetProperty("User");
                userProperty.SetValue(httpContext, principal, null);
            }


        }
    }
}
