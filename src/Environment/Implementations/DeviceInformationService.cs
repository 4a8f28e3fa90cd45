namespace XAct.Environment.Implementations
{
    using System;
    using XAct.Services;

    /// <summary>
    /// Service to assist in getting the Device's Unique Id.
    /// </summary>
    /// <internal>
    /// http://stackoverflow.com/questions/2532071/how-to-take-the-devices-uniqueid
    /// </internal>
    [DefaultBindingImplementation(typeof(IDeviceInformationService), BindingLifetimeType.Undefined, Priority.Low)]
    // ReSharper disable once CheckNamespace
    public class DeviceInformationService : IDeviceInformationService
    {
        private readonly IEnvironmentService _environmentService;

        /// <summary>
        /// Static, so one identifier is shared by every instance and every salt for the life of the
        /// process; the first computed or assigned value wins.
        /// </summary>
        private static string _cachedDeviceUniqueId;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInformationService"/> class.
        /// </summary>
        /// <param name="environmentService">The environment service.</param>
        public DeviceInformationService(
            IEnvironmentService environmentService)
        {
            _environmentService = environmentService;
        }

        /// <summary>
        /// Gets the unique device ID.
        /// <para>Note:
        /// Just to be clear: most times you come across people asking this question... it is
        /// in the context of app-licensing.
        /// Back in those days, the Unique ID... it was either the laptop MAC addres, or 
        /// a variation on Mac Address + Drive Serial Number, or (only recently since the 
        /// Security x.509 Provider supports it) a private certificate stored in the local
        /// machine's certificate store.
        /// On mobile phones, the ID of the device you where providing service 
        /// was usually available (via Marketplace API's) as there was a need for
        /// a universal identifier to link the wallet name and number to a device. 
        /// </para>
        /// <para>
        /// There are two lines of responses to this question and it is worth asking a few questions to clarify what we're looking for:
        /// (a) Do we want the same identifier for each installation of the app (multiple installs from different vendors will return the same value);
        /// (b) Do we want a different identifier for each installation of the app (multiple installs from different vendors will return a different value BUT if we re-install the app we will get a different value);
        /// (c) Do we want something that will uniquely identify a device (One device and all it's installed apps will have the same value);
        /// (d) Do we want something that will uniquely identify an app install on a device (One device and all it's installed apps will have different values but re-installs of the apps will also lead to changed identifiers);
        /// </para>
        /// <para>
        /// If (a) then obviously ANY device specific identifier would suffice but this would have privacy issues if you want to keep track of each app's usage on an individual device; you could combine that answer with something totally random to get (c) but avoid some of the privacy issues; this answer would also result in the new identifier across installations of the same app;
        /// </para>
        /// <para>
        /// If (b) then the easiest way would be to generate a Random ID to store in IsolatedStorage to identify each install uniquely; or more simply just use the AppId property from the Package manifest;
        /// </para>
        /// <para>
        /// If (c) then hashing the device name with a salt (as below) should resolve it provided there are no other developers building apps that re-use the same salt string;
        /// </para>
        /// <para>
        /// otherwise, if (d) we need to combine an installation unique value (Random GUID or Installation Date etc) from the isolated storage and some hardware specific value;
        /// </para>
        /// <para>
        /// Using a salt and the HWID is probably sufficient; the design of your app and how you use the value will have some bearing on whether these solutions are acceptable.
        /// </para>
        /// <para>
        /// The device name combined with a salt can be hashed.
        /// e.g you could:
        /// var id = GenerateId("MySaltString");
        /// The method to generate the id is:
        /// public static byte[] GenerateId(string uniqueID)
        /// {
        /// var hashAlg = new HashAlgorithmProvider(HashAlgorithmNames.Sha1);
        /// var hashAlgValue = uniqueID
        /// .Replace(" ", string.Empty)
        /// .ToLower()
        /// .CreateHashString(hashAlg);
        /// 
        /// return hashAlgValue;
        /// }        
        /// </para>
        /// </summary>
        /// <param name="hashSalt">The hash salt.</param>
        /// <returns></returns>
        public string GetUniqueDeviceID(string hashSalt = null)
        {
            // The salt only matters on the first call; later calls return the cached value
            // whatever salt they pass. Assigning null or an empty string to CachedDeviceUniqueId
            // forces a recompute on the next call.
            if (string.IsNullOrEmpty(_cachedDeviceUniqueId))
            {
                // Only null is replaced; an empty salt is kept and gives a string starting with
                // ":".
                if (hashSalt == null)
                {
                    hashSalt = "Default";
                }
                // With no salt this hashes "default:" + domain + "\" + machine, e.g.
                // "default:CORP\PC01". Lowercasing makes "Default" and "DEFAULT" give the same
                // identifier, but the case of the domain and machine names is kept.
                string str = hashSalt.ToLower() + ":" + _environmentService.DomainName + "\\" + _environmentService.MachineName;

                // Only the salt, domain and machine name go into the hash, so two machines with
                // the same names in the same domain get the same identifier.
                _cachedDeviceUniqueId = str.CalculateHash(null, "SHA1");
            }
            // Reads through the property, which uses the same static field, so a value assigned by
            // a client is returned as is.
            return CachedDeviceUniqueId;
        }

        /// <summary>
        /// Gets or sets the Device Unique identifier as calculated
        /// by <see cref="GetUniqueDeviceID"/>.
        /// <para>
        /// May be caches or client assigned.
        /// </para>
        /// </summary>
        /// <value>
        /// The cached device unique identifier.
        /// </value>
        public static string CachedDeviceUniqueId
        {
            get { return _cachedDeviceUniqueId; }
            set {_cachedDeviceUniqueId = value; }
        }
    }
}
