/*
 * Base for command handlers: subclasses supply Execute and may override ValidateForExecution, and
 * CanExecute reports that validation's Success, which by default is always true.
 */
using System;

namespace XAct.Commands
{
    /// <summary>
    /// An implementation of the <see cref="ICommandMessageHandler{TCommandMessage,TCommandResponse}"/> interface, 
    /// that must be inherited from to add any additional functionality.
    /// </summary>
    /// <typeparam name="TCommandMessage"></typeparam>
    public abstract class CommandMessageHandlerBase<TCommandMessage,TCommandResponse> 
        : ICommandMessageHandler<TCommandMessage,TCommandResponse>
        where TCommandMessage : ICommandMessage 
        where TCommandResponse : ICommandResponse 
    {
        public virtual bool CanExecute(TCommandMessage commandMessage)
        {
            // A fresh response is built on each call, so validation work runs every time
            // CanExecute is asked.
            return ValidateForExecution(commandMessage).Success;
        }

        public abstract void Execute(TCommandMessage commandMessage);

        public event EventHandler CanExecuteChanged;


        public virtual ICommandResponse ValidateForExecution(TCommandMessage commandMessage)
        {
            //Default implementation:

            return new CommandResponse
                {
                    Success = true
                };
        }

        protected virtual void OnCanExecuteChanged(EventArgs e)
        {
            // Copying the delegate to a local first stops a handler removed on another thread
            // between the null check and the call from causing a null reference.
            EventHandler eh = this.CanExecuteChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }
    }
}
