namespace XAct.Environment
{
    /// <summary>
    /// Contract for a service that gives the device's unique identifier.
    /// </summary>
    public interface IDeviceInformationService
    {
        /// <summary>
        /// Gets the unique device identifier, hashed with the given salt.
        /// </summary>
        string GetUniqueDeviceID(string hashSalt = null);
    }
}
