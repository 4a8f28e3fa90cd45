namespace XAct.Environment
{
    /// <summary>
    /// Contract for the configuration of the <see cref="IEnvironmentService"/>.
    /// </summary>
    public interface IEnvironmentServiceConfiguration
    {
        /// <summary>
        /// Gets or sets the name of the domain.
        /// </summary>
        string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the name of the machine.
        /// </summary>
        string MachineName { get; set; }
    }
}
