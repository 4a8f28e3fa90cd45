namespace XAct.Authentication
{
    /// <summary>
    /// The new members hide the base getters, so an implementer must serve both the read-only and
    /// the writable declarations.
    /// </summary>
    public interface IUserNameAndPassword : IReadOnlyUserNameAndPassword
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        new string Name {get;set;}

        /// <summary>
        /// Gets or sets the current password.
        /// </summary>
        /// <value>
        /// The current password.
        /// </value>
        new string Password {get;set;}
    }
}
