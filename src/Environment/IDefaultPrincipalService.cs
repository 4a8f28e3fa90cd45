namespace XAct.Environment
{
    /// <summary>
    /// Contract for the default <see cref="IPrincipalService"/>,
    /// keeping the principal in the context state.
    /// </summary>
    public interface IDefaultPrincipalService : IPrincipalService
    {
    }
}
