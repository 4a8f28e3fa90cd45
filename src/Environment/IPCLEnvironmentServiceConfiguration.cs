namespace XAct.Environment
{
    /// <summary>
    /// Contract for the portable configuration of the <see cref="IEnvironmentService"/>.
    /// </summary>
    public interface IPCLEnvironmentServiceConfiguration : IEnvironmentServiceConfiguration
    {
    }
}
