namespace XAct.Environment.Implementations
{
    using XAct.Services;

    /// <summary>
    /// A service that describes the environment the process runs in:
    /// the domain and machine names of the <see cref="IEnvironmentServiceConfiguration"/>,
    /// else of the system.
    /// <para>
    /// A process with no web request has no HttpContext: a web host registers its own <see cref="IEnvironmentService"/>.
    /// </para>
    /// </summary>
    [DefaultBindingImplementation(typeof(IEnvironmentService))]
    public class EnvironmentService : IEnvironmentService
    {
        private readonly IEnvironmentServiceConfiguration _environmentServiceConfiguration;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentService"/> class.
        /// </summary>
        /// <param name="environmentServiceConfiguration">The environment service configuration.</param>
        public EnvironmentService(IEnvironmentServiceConfiguration environmentServiceConfiguration)
        {
            _environmentServiceConfiguration = environmentServiceConfiguration;
        }

        /// <summary>
        /// Gets <c>null</c>: there is no web request.
        /// </summary>
        public object HttpContext
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the name of the domain.
        /// </summary>
        public string DomainName
        {
            get
            {
                string domainName = _environmentServiceConfiguration.DomainName;
                return domainName.IsNullOrEmpty() ? System.Environment.UserDomainName : domainName;
            }
        }

        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        public string MachineName
        {
            get
            {
                string machineName = _environmentServiceConfiguration.MachineName;
                return machineName.IsNullOrEmpty() ? System.Environment.MachineName : machineName;
            }
        }
    }
}
