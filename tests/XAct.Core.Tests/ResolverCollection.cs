using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace XAct.Tests
{
    /// <summary>
    /// The tests that touch the static, shared <see cref="DependencyResolver"/> (or the trace listeners) run one at a time.
    /// </summary>
    [CollectionDefinition("Resolver", DisableParallelization = true)]
    public class ResolverCollection
    {
        /// <summary>
        /// Runs the function on a thread of its own, and gives its result.
        /// </summary>
        public static T OnAnotherThread<T>(Func<T> function)
        {
            // Written by the worker thread. The Join below completes before the return, so the
            // caller always reads the finished value.
            T result = default(T);
            var thread = new Thread(() => result = function());
            thread.Start();
            // The function runs on a new thread, so any per-thread state it reads is that thread's
            // own. The tests use this to show what another thread sees.
            thread.Join();
            return result;
        }
    }

    /// <summary>
    /// Captures what is written to <see cref="System.Diagnostics.Trace"/> while it is not disposed.
    /// </summary>
    public sealed class TraceCapture : IDisposable
    {
        private readonly StringWriter _writer = new StringWriter();
        private readonly TextWriterTraceListener _listener;

        public TraceCapture()
        {
            _listener = new TextWriterTraceListener(_writer);
            Trace.Listeners.Add(_listener);
        }

        public string Text
        {
            // The listener may buffer, so it is flushed before the writer's text is read.
            get { _listener.Flush(); return _writer.ToString(); }
        }

        public void Dispose()
        {
            // Only the listener is removed. Trace.Listeners is process-wide, which is why these
            // tests share the non-parallel collection.
            Trace.Listeners.Remove(_listener);
        }
    }
}
