/*
 * Carries one party's product details as settable strings: two plain names, a resource filter, and
 * resource keys for display texts and API endpoints. Every property starts null, and nothing here
 * checks it.
 */
namespace XAct.Environment
{
    /// <summary>
    /// The information one party (developer, owner or reseller) gives about the product.
    /// </summary>
    public class ProductInformation
    {
        public string ResourceFilter { get; set; }

        public string CompanyName { get; set; }

        public string ProductName { get; set; }

        /// <summary>
        /// From here on each property holds a resource key, and the service interface has a method
        /// of the same name for most of them.
        /// </summary>
        public string CompanyDisplayNameResourceKey { get; set; }

        public string CompanyDisplayAddressResourceKey { get; set; }

        public string CompanyDisplayContactInformationResourceKey { get; set; }

        public string ProductDisplayCopyrightResourceKey { get; set; }

        public string ProductDisplayTitleResourceKey { get; set; }

        public string ProductDisplaySubTitleResourceKey { get; set; }

        public string ProductDisplayDescriptionResourceKey { get; set; }

        public string ProductDisplayProductUrlResourceKey { get; set; }

        public string ProductAPIBaseEndpointResourceKey { get; set; }

        public string ProductAPIErrorReportingEndpointResourceKey { get; set; }

        public string ProductAPISupportEndpointResourceKey { get; set; }

        public string ProductAPILicensingEndpointResourceKey { get; set; }

        public string ProductAPIUpdatesUvailableEndpointResourceKey { get; set; }
    }
}
