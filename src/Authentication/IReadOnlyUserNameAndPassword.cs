namespace XAct.Authentication
{
    /// <summary>
    /// Read-only pairing of a name and a password; IUserNameAndPassword extends it with setters.
    /// </summary>
    public interface IReadOnlyUserNameAndPassword : IHasName, IHasNameReadOnly
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        string Name {get;}

        /// <summary>
        /// Gets the current password.
        /// </summary>
        /// <value>
        /// The current password.
        /// </value>
        string Password {get;}
    }
}
