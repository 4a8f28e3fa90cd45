namespace XAct.Services.Comm.ServiceModel
{
    /// <summary>
    /// Contract for a Service to prove to the world it's alive.
    /// </summary>
    public interface IPingable
    {
        /// <summary>
        /// Tells whoever calls it that it is alive.
        /// </summary>
        string Ping();
    }

}

namespace XAct.Library
{
    /// <summary>
    /// The BaseDataContracts namespace that all WCF DataContracts 
    /// need to refer to.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Changing either value changes the namespace data contracts refer to, so both ends of a
        /// contract must agree on it.
        /// </summary>
        public const string BaseDataContractNamespace = "http://contracts.example/contracts/lib/";
        public const string BaseDataContract_0_1_Namespace = "http://contracts.example/contracts/lib/v0.1/";

    }
}
