namespace XAct.Commands
{
    public interface ICommandMessageDispatcher

    {

        /// <summary>
        /// Executes the specified command message.
        /// </summary>
        void Execute<TCommandMessage>(TCommandMessage commandMessage) where TCommandMessage : ICommandMessage;
    }
}
