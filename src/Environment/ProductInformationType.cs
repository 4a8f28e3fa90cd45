namespace XAct.Environment
{
    /// <summary>
    /// The party whose product information is asked for.
    /// <para>
    /// A value not given by the party asked for falls through to the one below it, down to the developer.
    /// </para>
    /// </summary>
    public enum ProductInformationType
    {
        Undefined = 0,
        Developer = 1,
        Owner = 2,
        Reseller = 3,
        Default = Reseller
    }
}
