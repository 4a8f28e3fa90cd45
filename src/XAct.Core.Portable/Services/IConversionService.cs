namespace XAct
{
    /// <summary>
    /// Contract for a service that converts values between types.
    /// </summary>
    public interface IConversionService
    {
    }
}
