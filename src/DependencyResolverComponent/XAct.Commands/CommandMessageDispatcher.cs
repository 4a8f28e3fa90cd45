using System;
using System.Collections.Generic;
using XAct.Services;

namespace XAct.Commands
{
    /// <summary>
    /// <para>
    /// Queue of the command messages to execute in the order of chain of command that need executing.
    /// </para>
    /// </summary>
    [DefaultBindingImplementation(typeof(ICommandMessageDispatcher), BindingLifetimeType.SingletonPerWebRequestScope, Priority.Normal)]
    public class CommandMessageDispatcher : ICommandMessageDispatcher
    {
        /// <summary>
        /// Messages stay queued on this instance until a parameterless Execute drains them.
        /// </summary>
        private readonly Queue<QueuedCommandMessage> _queue = new Queue<QueuedCommandMessage>();

        /// <summary>
        /// Configures the dispatcher
        /// to process the entire chain of
        /// command messages, or break after first.
        /// </summary>
        public bool ProcessEntireChain { get; set; } = true;

        /// <summary>
        /// Determines if the Dispatcher
        /// stops executing the queue
        /// if one of the Command Messages
        /// raises an Exception.
        /// </summary>
        public bool StopOnFirstException { get; set; }

        /// <summary>
        /// This runs at once and bypasses the queue. The handler is resolved from the static
        /// message type, and exceptions reach the caller.
        /// </summary>
        public void Execute<TCommandMessage>(TCommandMessage commandMessage) where TCommandMessage : ICommandMessage
        {
            ICommandMessageHandler<TCommandMessage, ICommandResponse> commandMessageHandler =
                DependencyResolver.Current
                                  .GetInstance<ICommandMessageHandler<TCommandMessage, ICommandResponse>>(true);

            commandMessageHandler.Execute(commandMessage);
        }

        public void Add<TCommandMessage>(TCommandMessage commandMessage) where TCommandMessage : ICommandMessage
        {
            // The handler type is fixed from the compile-time type argument, not the runtime type
            // of the message, and is resolved only when the queue runs.
            Type type = typeof (ICommandMessageHandler<TCommandMessage, ICommandResponse>);
            _queue.Enqueue(new QueuedCommandMessage {CommandMessage = commandMessage, CommandHandlerType = type});
        }

        /// <summary>
        /// Executes the queued command messages.
        /// An argument that is not given is read from <see cref="ProcessEntireChain"/> or <see cref="StopOnFirstException"/>.
        /// </summary>
        /// <returns>The responses of the command messages that failed.</returns>
        public IEnumerable<ICommandResponse> Execute(bool? processEntireChain = null, bool? stopOnFirstException = null)
        {
            List<ICommandResponse> failures = new List<ICommandResponse>();
            // Each message is dequeued before it runs. After an early return, the rest stay queued
            // for a later Execute call.
            while (_queue.Count > 0)
            {
                QueuedCommandMessage queuedCommandMessage = this._queue.Dequeue();

                object handler =
                    DependencyResolver.Current.GetInstance(
                        queuedCommandMessage.CommandHandlerType, true);

                ICommandResponse commandResponse;

                if (TryExecute(handler, queuedCommandMessage.CommandMessage, out commandResponse))
                {
                    // With ProcessEntireChain false, execution stops at the first success, not the
                    // first message. Failures before it are still run and collected unless
                    // stopOnFirstException applies.
                    if (!(processEntireChain ?? ProcessEntireChain))
                    {
                        return failures;
                    }
                }
                else
                {
                    // Only failures produce responses, so an empty result means every executed
                    // message succeeded.
                    failures.Add(commandResponse);
                    if (stopOnFirstException ?? StopOnFirstException)
                    {
                        return failures;
                    }
                }
            }
            return failures;
        }

        /// <summary>
        /// The handler is dynamic so that Execute binds at runtime to the handler's concrete
        /// message type, which an object reference cannot express.
        /// </summary>
        private  bool TryExecute(dynamic commandMessageHandler, ICommandMessage commandMessage, out ICommandResponse commandResponse)
        {
            

            try
            {
                // Any exception, including a runtime binding failure, is caught and returned as a
                // failed response carrying that exception.
                commandMessageHandler.Execute((dynamic)commandMessage);
                commandResponse = null;
                return true;
            }
            catch (Exception ex)
            {
            commandResponse =
                    new CommandResponse
                        {
                            Success = false,
                            Message = "An error occurred while processing the Command"
                        };
            commandResponse.AddException(ex);
            }
            return false;
        }


        private class QueuedCommandMessage
        {
            public ICommandMessage CommandMessage { get; set; }
            public Type CommandHandlerType { get; set; }
        }
    }
}
