namespace XAct.Commands
{
    /// <summary>
    /// Contract for a command message that names, by reflection, the static method to call.
    /// </summary>
    public interface IHasLateBoundCommandMessage : ICommandMessage, IHasAssemblyAndTypeAndMethodNamesAndParameters
    {
    }
}
