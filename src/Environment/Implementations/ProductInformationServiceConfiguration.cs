/*
 * Holds the three parties' records and is registered as a singleton, so every resolution of the
 * interface shares this one instance and whatever is set on it.
 */
namespace XAct.Environment
{
    using XAct.Services;

    /// <summary>
    /// The configuration of the <see cref="IProductInformationService"/>:
    /// each party's information.
    /// </summary>
    [DefaultBindingImplementation(typeof(IProductInformationServiceConfiguration), BindingLifetimeType.SingletonScope)]
    public class ProductInformationServiceConfiguration : IProductInformationServiceConfiguration
    {
        /// <summary>
        /// Null until set.
        /// </summary>
        public ProductInformation DeveloperInformation { get; set; }

        public ProductInformation OwnerInformation { get; set; }

        public ProductInformation ResellerInformation { get; set; }
    }
}
