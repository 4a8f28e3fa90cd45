namespace XAct.Commands
{
    /// <summary>
    /// TraceCommandHandler consumes this; MessageArgs is passed along with Message to the tracing
    /// service.
    /// </summary>
    public class TraceCommandMessage : ITraceCommandMessage
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the message arguments.
        /// </summary>
        /// <value>The message args.</value>
        public object[] MessageArgs { get; set; }
    }
}
