namespace XAct.Environment.Implementations
{
    using System;
    using XAct.Environment;
    using XAct.Services;

    /// <summary>
    /// A service to manage server/machine/service app restarting
    /// (be it through a task in a scheduler)
    /// </summary>
    [DefaultBindingImplementation(typeof(IEnvironmentManagementService))]
    public partial class EnvironmentManagementService : IEnvironmentManagementService
    {
        /// <summary>
        /// Restart the environment this current application interfaces with, perhaps
        /// treating it more like a service (if it exist as a too) that 
        /// is currently running.
        /// </summary>
        /// <example>
        /// <para>
        /// For instance, if the client is a .NET Service, and its settings have changed, 
        /// it might wish to restart the service (defined as an implementation of 
        /// <c>IAppService</c>.
        /// </para>
        /// </example>
        public void RestartApplication()
        {
            // Restarting the application here means restarting the server app pool and nothing
            // else; callers needing any other kind of restart cannot rely on this method.
            RestartServerAppPool();

        }


    }







}
