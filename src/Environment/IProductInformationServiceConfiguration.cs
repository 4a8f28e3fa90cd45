namespace XAct.Environment
{
    /// <summary>
    /// Contract for the configuration of the <see cref="IProductInformationService"/>:
    /// each party's information.
    /// </summary>
    public interface IProductInformationServiceConfiguration
    {
        ProductInformation DeveloperInformation { get; set; }

        ProductInformation OwnerInformation { get; set; }

        ProductInformation ResellerInformation { get; set; }
    }
}
