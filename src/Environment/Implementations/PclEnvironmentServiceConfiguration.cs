namespace XAct.Environment
{
    using System.Reflection;
    using XAct.Services;

    /// <summary>
    /// Configuration for the environment service.
    /// </summary>
    [DefaultBindingImplementation(typeof(IPCLEnvironmentServiceConfiguration), BindingLifetimeType.SingletonScope,Priority.Low)]
    [DefaultBindingImplementation(typeof(IEnvironmentServiceConfiguration), BindingLifetimeType.SingletonScope,Priority.VeryLow)]
    public class PclEnvironmentServiceConfiguration: IPCLEnvironmentServiceConfiguration
    {
        /// <summary>
        /// Gets or sets the application identifier.
        /// </summary>
        /// <value>The application identifier.</value>
        public string ApplicationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the domain.
        /// </summary>
        /// <value>The name of the domain.</value>
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the name of the machine.
        /// </summary>
        /// <value>The name of the machine.</value>
        public string MachineName { get; set; }

        /// <summary>
        /// Gets or sets the environment identifier.
        /// </summary>
        /// <value>The environment identifier.</value>
        public string EnvironmentIdentifier { get; set; }


        /// <summary>
        /// Gets whether the app is run from a user console (true)
        /// or as a service or system task (false).
        /// </summary>
        /// <value><c>true</c> if [user interactive]; otherwise, <c>false</c>.</value>
        public bool UserInteractive { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PclEnvironmentServiceConfiguration"/> class.
        /// </summary>
        public PclEnvironmentServiceConfiguration()
        {
            // "/" rather than null, so both identifiers have a value before any configuration;
            // DomainName, MachineName and EntryAssembly stay null until set.
            ApplicationIdentifier = "/";
            EnvironmentIdentifier = "/";
            // Treated as a service or system task until a host sets this to true.
            UserInteractive = false;

            // Empty rather than null so the directory can be combined into paths without a null
            // check.
            this.AppDir = string.Empty;

        }

        /// <summary>
        /// Gets or sets the entry assembly.
        /// </summary>
        public Assembly EntryAssembly { get; set; }

        /// <summary>
        /// Gets or sets the application directory.
        /// </summary>
        public string AppDir { get; set; }
    }
}
