/*
 * Extends the handler base with undo: subclasses validate and perform unexecution, and
 * CanUnexecute reports that validation's Success.
 */
namespace XAct.Commands
{
    
/// <summary>
    /// An specialization of the <see cref="CommandMessageHandlerBase{TCommandMessage,TCommandResponse}"/>
    /// </summary>
    /// <typeparam name="TCommandMessage"></typeparam>
    public abstract class UndoableCommandMessageHandlerBase<TCommandMessage,TCommandResponse>
        : CommandMessageHandlerBase<TCommandMessage,TCommandResponse>,
        IUndoableCommandMessageHandler<TCommandMessage,TCommandResponse>
        where TCommandMessage : ICommandMessage
        where TCommandResponse : ICommandResponse 
    {

        public abstract ICommandResponse ValidateForUnexecution(TCommandMessage commandMessage);

        public bool CanUnexecute(TCommandMessage commandMessage)
        {
            // Not virtual, so subclasses change this answer only through ValidateForUnexecution.
            return ValidateForUnexecution(commandMessage).Success;
        }

        public abstract TCommandResponse Unexecute(TCommandMessage commandMessage);

    }}
