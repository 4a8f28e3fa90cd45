namespace XAct.Commands
{
    /// <summary>
    /// A command to help trace an Event,
    /// designed so the message can easily stored in Storage.
    /// </summary>
    public interface ITraceCommandMessage : ICommandMessage
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        string Message { get; set; }

        /// <summary>
        /// Gets or sets the message args.
        /// </summary>
        /// <value>
        /// The message args.
        /// </value>
        object[] MessageArgs { get; set; }


    }
}
