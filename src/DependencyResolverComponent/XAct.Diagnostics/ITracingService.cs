namespace XAct.Diagnostics
{
    /// <summary>
    /// Contract for a service that traces messages.
    /// </summary>
    public interface ITracingService
    {
        /// <summary>
        /// Traces the message, formatted with its arguments, at <see cref="TraceLevel.Verbose"/>.
        /// </summary>
        void QuickTrace(string message, params object[] args);

        /// <summary>
        /// Traces the message, formatted with its arguments, at the given level.
        /// </summary>
        void Trace(TraceLevel traceLevel, string message, params object[] args);
    }
}
