namespace XAct.Environment
{
    /// <summary>
    /// Contract for a service that describes the environment the process runs in.
    /// </summary>
    public interface IEnvironmentService
    {
        /// <summary>
        /// Gets the current web request's HttpContext, or <c>null</c> where there is none.
        /// </summary>
        object HttpContext { get; }

        /// <summary>
        /// Gets the name of the domain.
        /// </summary>
        string DomainName { get; }

        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        string MachineName { get; }
    }
}
