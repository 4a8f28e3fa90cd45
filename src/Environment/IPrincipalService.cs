using System.Security.Principal;

namespace XAct.Environment
{
    /// <summary>
    /// Contract for a service to manage the <see cref="IPrincipal"/> of the current context.
    /// </summary>
    public interface IPrincipalService
    {
        /// <summary>
        /// Gets or sets the <see cref="IPrincipal"/>.
        /// </summary>
        IPrincipal Principal { get; set; }

        /// <summary>
        /// Gets the name of the current principal's identity.
        /// </summary>
        string CurrentIdentityIdentifier { get; }
    }
}
