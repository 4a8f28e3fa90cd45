/*
 * Contract for handling one kind of command message: validate it, check whether it can run, then
 * execute it, with an event for changes in that ability.
 */
using System;

namespace XAct.Commands
{
    public interface ICommandMessageHandler<in TCommandMessage, 
        out TCommandResponse> : IHasExecutableAction<TCommandMessage>
        where TCommandMessage :ICommandMessage
        where TCommandResponse : ICommandResponse
    {
        event EventHandler CanExecuteChanged;

        ICommandResponse ValidateForExecution(TCommandMessage commandMessage);

        bool CanExecute(TCommandMessage commandMessage);

        void Execute(TCommandMessage commandMessage);
    }


}
