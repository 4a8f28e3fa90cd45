/*
 * Extends command message handling with a reverse path: validate for unexecution, check whether
 * unexecution is possible, then unexecute, which returns the covariant response type.
 */
namespace XAct.Commands
{
    public interface IUndoableCommandMessageHandler<in TCommandMessage,
        out TCommandResponse> : ICommandMessageHandler<TCommandMessage, TCommandResponse>, IHasExecutableAction<TCommandMessage>
        where TCommandMessage :ICommandMessage
        where TCommandResponse : ICommandResponse
    {
        ICommandResponse ValidateForUnexecution(TCommandMessage commandMessage);
        bool CanUnexecute(TCommandMessage commandMessage);
        TCommandResponse Unexecute(TCommandMessage commandMessage);


    }

}
