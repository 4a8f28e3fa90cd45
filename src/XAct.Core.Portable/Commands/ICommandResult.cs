namespace XAct.Commands
{
    /// <summary>
    /// Contract for a <see cref="ICommandResponse"/> that carries a result.
    /// </summary>
    /// <typeparam name="TResult">The type of the result.</typeparam>
    public interface ICommandResult<TResult> : ICommandResponse
    {
        TResult Result { get; set; }
    }
}
