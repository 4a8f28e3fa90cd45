using XAct.Diagnostics;

namespace XAct.Commands
{
    /// <summary>
    /// Handler for <see cref="ITraceCommandMessage"/>
    /// messages.
    /// </summary>
    public class TraceCommandHandler : CommandMessageHandlerBase<ITraceCommandMessage, ICommandResponse>
    {
        private readonly ITracingService _tracingService;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceCommandHandler" /> class.
        /// </summary>
        /// <param name="tracingService">The tracing module.</param>
        public TraceCommandHandler(ITracingService tracingService)
        {
            _tracingService = tracingService;
        }

        public override void Execute(ITraceCommandMessage commandMessage)
        {
            // Message and arguments are passed through unchanged; formatting is left to the
            // tracing service.
            _tracingService.QuickTrace(commandMessage.Message, commandMessage.MessageArgs);
        }

        /// <summary>
        /// This always succeeds, as the base default does, so a trace message is never rejected.
        /// </summary>
        public override ICommandResponse ValidateForExecution(ITraceCommandMessage commandMessage)
        {
            return new CommandResponse
                {
                    Success = true
                };
        }
    }
}
