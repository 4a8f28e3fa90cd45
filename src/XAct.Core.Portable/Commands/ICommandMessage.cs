namespace XAct.Commands
{
    /// <summary>
    /// Marker for a command message, handled by an
    /// <see cref="ICommandMessageHandler{TCommandMessage,TCommandResponse}"/>.
    /// </summary>
    public interface ICommandMessage
    {
    }
}
