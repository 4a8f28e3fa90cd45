namespace XAct.Exceptions
{
    /// <summary>
    /// Contract for the description of how an exception is to be handled.
    /// </summary>
    public interface IExceptionHandlingConfiguration
    {
    }
}
