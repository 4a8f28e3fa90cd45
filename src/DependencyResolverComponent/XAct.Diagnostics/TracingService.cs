using XAct.Services;

namespace XAct.Diagnostics
{
    /// <summary>
    /// A service that writes messages, with their level, to <see cref="System.Diagnostics.Trace"/>.
    /// </summary>
    [DefaultBindingImplementation(typeof(ITracingService))]
    public class TracingService : ITracingService
    {
        /// <summary>
        /// Traces the message, formatted with its arguments, at <see cref="TraceLevel.Verbose"/>.
        /// </summary>
        public void QuickTrace(string message, params object[] args)
        {
            Trace(TraceLevel.Verbose, message, args);
        }

        /// <summary>
        /// Traces the message, formatted with its arguments, at the given level.
        /// </summary>
        public void Trace(TraceLevel traceLevel, string message, params object[] args)
        {
            string text = (args == null || args.Length == 0) ? message : message.FormatStringInvariantCulture(args);

            System.Diagnostics.Trace.WriteLine(text, traceLevel.ToString());
        }
    }
}
