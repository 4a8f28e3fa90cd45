/*
 * Declares how to read the product's details as given by up to three parties, developer, owner and
 * reseller, each kept as a ProductInformation in Configuration. GetProductInformation returns one
 * party's whole record, while each string member returns a single value of it. Every method takes
 * a ProductInformationType whose default argument is Default, equal to Reseller, so a call without
 * one asks for the reseller's value first.
 */
namespace XAct.Environment
{
    /// <summary>
    /// Contract for a service to provide information on the product,
    /// falling through from the reseller's, to the owner's, to the developer's information.
    /// </summary>
    public interface IProductInformationService
    {
        /// <summary>
        /// Gets the configuration, holding each party's information.
        /// </summary>
        IProductInformationServiceConfiguration Configuration { get; }

        /// <summary>
        /// Gets the information of the given party.
        /// </summary>
        ProductInformation GetProductInformation(ProductInformationType productInformationType = ProductInformationType.Default);

        /// <summary>
        /// Most string members share a name with a ProductInformation property. An unset
        /// ProductInformationType variable holds Undefined, its zero value, not Default, so pass
        /// the party explicitly when it is computed.
        /// </summary>
        string ResourceFilter(ProductInformationType productInformationType = ProductInformationType.Default);

        string CompanyName(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductName(ProductInformationType productInformationType = ProductInformationType.Default);

        /// <summary>
        /// The ResourceKey members return keys, unlike CompanyName and ProductName above.
        /// </summary>
        string CompanyDisplayNameResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string CompanyDisplayAddressResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string CompanyDisplayContactInformationResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductDisplayCopyrightResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductDisplayTitleResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductDisplaySubTitleResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductDisplayDescriptionResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductDisplayProductUrlResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        /// <summary>
        /// The endpoint members cover the base, error reporting, support, licensing and
        /// update-availability endpoints.
        /// </summary>
        string ProductAPIBaseEndpointResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductAPIErrorReportingEndpointResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductAPISupportEndpointResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductAPILicensingEndpointResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);

        string ProductAPIUpdatesAvailableEndpointResourceKey(ProductInformationType productInformationType = ProductInformationType.Default);
    }
}
