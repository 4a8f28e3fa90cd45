namespace XAct.Services.IoC.Initialization
{
    /// <summary>
    /// Contract for the results of initializing the library's service bindings.
    /// </summary>
    public interface IInitializeLibraryBindingsResults
    {
    }
}
