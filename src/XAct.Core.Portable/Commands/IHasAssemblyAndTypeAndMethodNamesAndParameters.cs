namespace XAct.Commands
{
    /// <summary>
    /// Contract for the names of a static method (its assembly, type and method) and the parameters to call it with.
    /// </summary>
    public interface IHasAssemblyAndTypeAndMethodNamesAndParameters
    {
        string AssemblyName { get; }

        string TypeFullName { get; }

        string MethodName { get; }

        object[] Parameters { get; }
    }
}
