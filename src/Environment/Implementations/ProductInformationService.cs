namespace XAct.Environment.Implementations
{
    using System;
    using XAct.Services;

    /// <summary>
    /// Service to provide information on the product.
    /// </summary>
    [DefaultBindingImplementation(typeof(IProductInformationService))]
    public class ProductInformationService : IProductInformationService
    {

        /// <summary>
        /// Slots are indexed by the integer value of ProductInformationType: slot 0 is always null,
        /// then developer (1), owner (2), reseller (3). Entries are captured once in the
        /// constructor, so later reassigning the configuration's information properties is not seen
        /// here; changes made inside those objects are.
        /// </summary>
        private ProductInformation[] _productInformations;

        private readonly IProductInformationServiceConfiguration _productInformationServiceConfiguration;

        /// <summary>
        /// Gets the configuration (can be used to send development environment information).
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        public IProductInformationServiceConfiguration Configuration { get { return _productInformationServiceConfiguration; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformationService"/> class.
        /// </summary>
        /// <param name="productInformationServiceConfiguration">The product information service configuration.</param>
        public ProductInformationService(IProductInformationServiceConfiguration productInformationServiceConfiguration)
        {
            _productInformationServiceConfiguration = productInformationServiceConfiguration;
            // The order is what fallthrough relies on: a lookup walks from its slot down towards
            // 1, so a reseller gap is filled by the owner, then the developer.
            _productInformations =
                new[]
                    {
                        null,
                        _productInformationServiceConfiguration
                            .DeveloperInformation,
                        _productInformationServiceConfiguration
                            .OwnerInformation,
                        _productInformationServiceConfiguration
                            .ResellerInformation,
                    };
        }

        /// <summary>
        /// Gets the product information.
        /// </summary>
        /// <param name="productInformationType">Type of the product information.</param>
        /// <returns></returns>
        public ProductInformation GetProductInformation(ProductInformationType productInformationType = ProductInformationType.Default)
        {
            // A type whose value is 0 gets null here, and a value outside 0..3 throws
            // IndexOutOfRangeException.
            return _productInformations[(int) productInformationType];
        }


        /// <summary>
        /// Returns the value of the resource filter asssigned to <see cref="IProductInformationService" />
        /// </summary>
        public string ResourceFilter(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            // No fallthrough: a filter left empty at one level is not inherited from a lower slot.
            return FallthruValue(m => m.ResourceFilter, productInformationType);
        }


        /// <summary>
        /// Gets the name of the company
        /// as exposed by
        /// the <see cref="IProductInformationServiceConfiguration" />
        /// </summary>
        /// <returns></returns>
        public string CompanyName(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.CompanyName, productInformationType, allowFallthru);

        }

        /// <summary>
        /// Gets the name of the product
        /// as exposed by
        /// the <see cref="IProductInformationServiceConfiguration" />
        /// </summary>
        public string ProductName(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductName, productInformationType, allowFallthru);

        }



        /// <summary>
        /// The Resource key to get the Company's Display Name.
        /// </summary>
        /// <returns></returns>
        public string CompanyDisplayNameResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.CompanyDisplayNameResourceKey, productInformationType, allowFallthru);

        }





        /// <summary>
        /// The Resource key to get the Company's Display Address.
        /// </summary>
        /// <returns></returns>
        public string CompanyDisplayAddressResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.CompanyDisplayAddressResourceKey, productInformationType, allowFallthru);

        }

        /// <summary>
        /// The Resource key to get the Company's Display Contact Information.
        /// </summary>
        /// <returns></returns>
        public string CompanyDisplayContactInformationResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.CompanyDisplayContactInformationResourceKey, productInformationType, allowFallthru);
        }




        /// <summary>
        /// Gets the copyright resource key for the product, to be used in such places as a site's master page footer.
        /// </summary>
        /// <returns></returns>
        public string ProductDisplayCopyrightResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductDisplayCopyrightResourceKey, productInformationType, allowFallthru);

        }


        /// <summary>
        /// Gets the name of the resource key for the display title.
        /// </summary>
        /// <returns></returns>
        public string ProductDisplayTitleResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            // ?? only catches null; an empty key returned by the fallthrough is kept and does not
            // fall back to the product name.
            return FallthruValue(m => m.ProductDisplayTitleResourceKey, productInformationType, allowFallthru) ?? ProductName(productInformationType);

        }



        /// <summary>
        /// Gets the name of the resource key for the display sub-title.
        /// </summary>
        /// <returns></returns>
        public string ProductDisplaySubTitleResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductDisplaySubTitleResourceKey, productInformationType, allowFallthru);

        }


        /// <summary>
        /// Gets the name of the resource key for the display description.
        /// </summary>
        /// <returns></returns>
        public string ProductDisplayDescriptionResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductDisplayDescriptionResourceKey, productInformationType, allowFallthru);

        }

        /// <summary>
        /// Gets the name of the resource key for the display product url.
        /// </summary>
        /// <returns></returns>
        public string ProductDisplayProductUrlResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductDisplayProductUrlResourceKey, productInformationType, allowFallthru);

        }


        /// <summary>
        /// Gets the name of the resource key for the product API base endpoint.
        /// </summary>
        /// <returns></returns>
        public string ProductAPIBaseEndpointResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductAPIBaseEndpointResourceKey, productInformationType, allowFallthru);

        }

        /// <summary>
        /// Gets the name of the resource key for the product API error reporting endpoint.
        /// </summary>
        /// <returns></returns>
        public string ProductAPIErrorReportingEndpointResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductAPIErrorReportingEndpointResourceKey, productInformationType, allowFallthru);

        }

        /// <summary>
        /// Gets the name of the resource key for the product API support endpoint.
        /// </summary>
        /// <returns></returns>
        public string ProductAPISupportEndpointResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductAPISupportEndpointResourceKey, productInformationType, allowFallthru);

        }

        /// <summary>
        /// Gets the name of the resource key for the product API licensing endpoint.
        /// </summary>
        /// <returns></returns>
        public string ProductAPILicensingEndpointResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductAPILicensingEndpointResourceKey, productInformationType, allowFallthru);

        }

        /// <summary>
        /// Gets the name of the resource key for the product API update checker endpoint.
        /// </summary>
        /// <returns></returns>
        public string ProductAPIUpdatesAvailableEndpointResourceKey(ProductInformationType productInformationType =
            ProductInformationType.Default)
        {
            const bool allowFallthru = true;

            return FallthruValue(m => m.ProductAPIUpdatesUvailableEndpointResourceKey, productInformationType, allowFallthru);

        }

        /// <summary>
        /// Returns null when the requested slot is 0 or below, or when every slot visited is null.
        /// </summary>
        private string FallthruValue(Func<ProductInformation, string> valueSelector,
                                     ProductInformationType productInformationType =
                                         ProductInformationType.Default,
                                     bool allowFallthru = false)
        {
            string tmpValue = null;

            // Example: requesting slot 3 with a reseller value of "" and an owner value of "X"
            // returns "X"; with allowFallthru false it returns "".
            for (int i = (int) productInformationType; i >= 1; i--)
            {
                ProductInformation productInformation = _productInformations[i];
                if (productInformation == null)
                {
                    // A missing level is skipped without ending the walk, even when fallthrough is
                    // off.
                    continue;
                }
                tmpValue = valueSelector(productInformation);


                if (!tmpValue.IsNullOrEmpty())
                {
                    break;
                }
                // Without fallthrough only the first non-null level is read, even if its value is
                // empty.
                if (!allowFallthru)
                {
                    break;
                }
            }

            // If every visited level is empty, this is the last value read, which may be an empty
            // string rather than null.
            return tmpValue;


        }
    }
}
