/*
 * Exercises the command pipeline with xUnit. Test handlers are bound in the shared
 * DependencyResolver, and messages then run through a dispatcher, either one at a time or as a
 * queued chain. Other tests run a handler that calls a named static method, or check the response
 * and result types directly. RecordHandler appends each executed Text to a static list, which the
 * chain tests clear first and read afterwards to see which messages ran. The Resolver collection
 * keeps these tests from running in parallel with the other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XAct.Commands;
using XAct.Services.IoC.Initialization;
using Xunit;

namespace XAct.Tests
{
    public class RecordMessage : ICommandMessage
    {
        public string Text { get; set; }
    }

    public class FailMessage : ICommandMessage { }

    public class RecordHandler : CommandMessageHandlerBase<RecordMessage, ICommandResponse>
    {
        /// <summary>
        /// The list is static so a test can see what a handler built by the resolver did. Because
        /// it is shared across tests, each test that reads it clears it first.
        /// </summary>
        public static readonly List<string> Records = new List<string>();

        public override void Execute(RecordMessage commandMessage)
        {
            Records.Add(commandMessage.Text);
        }

        /// <summary>
        /// Reports success only when Text is set, and Job12 sees this through CanExecute.
        /// </summary>
        public override ICommandResponse ValidateForExecution(RecordMessage commandMessage)
        {
            return new CommandResponse {Success = commandMessage.Text != null};
        }
    }

    public class FailHandler : CommandMessageHandlerBase<FailMessage, ICommandResponse>
    {
        /// <summary>
        /// Always throws, so the chain tests have a failure to collect or to stop on.
        /// </summary>
        public override void Execute(FailMessage commandMessage)
        {
            throw new InvalidOperationException("fails");
        }
    }

    public class UndoableRecordHandler : UndoableCommandMessageHandlerBase<RecordMessage, ICommandResponse>
    {
        public override void Execute(RecordMessage commandMessage) { }

        /// <summary>
        /// Reports success only when Text is "done", and Job12 sees this through CanUnexecute.
        /// </summary>
        public override ICommandResponse ValidateForUnexecution(RecordMessage commandMessage)
        {
            return commandMessage.Text == "done" ? CommandResponse.DefaultSuccess : CommandResponse.DefaultFailure;
        }

        public override ICommandResponse Unexecute(RecordMessage commandMessage)
        {
            return CommandResponse.DefaultSuccess;
        }
    }

    public class IntResult : CommandResultBase<int> { }

    public static class LateBoundTarget
    {
        public static string Received;

        /// <summary>
        /// Called by name through LateBoundCommandMessageHandler: "ab" with a count of 2 leaves
        /// "abab".
        /// </summary>
        public static void Receive(string text, int count)
        {
            Received = string.Concat(Enumerable.Repeat(text, count));
        }
    }

    [Collection("Resolver")]
    public class CommandTests
    {
        /// <summary>
        /// Runs once before the first test in this class and binds a handler to each message type
        /// that the tests dispatch.
        /// </summary>
        static CommandTests()
        {
            DependencyResolver.Current.RegisterServiceBindingInIoC<ICommandMessageHandler<ITraceCommandMessage, ICommandResponse>, TraceCommandHandler>();
            DependencyResolver.Current.RegisterServiceBindingInIoC<ICommandMessageHandler<RecordMessage, ICommandResponse>, RecordHandler>();
            DependencyResolver.Current.RegisterServiceBindingInIoC<ICommandMessageHandler<FailMessage, ICommandResponse>, FailHandler>();
        }

        // Job 9
        [Fact]
        public void Job09_ADispatchedTraceCommandIsTraced()
        {
            var dispatcher = DependencyResolver.Current.GetInstance<ICommandMessageDispatcher>(true);

            using (var trace = new TraceCapture())
            {
                // The message is formatted with its arguments, so "Hello {0}" with "World" is
                // traced at Verbose as "Hello World".
                dispatcher.Execute<ITraceCommandMessage>(new TraceCommandMessage {Message = "Hello {0}", MessageArgs = new object[] {"World"}});

                Assert.Contains("Verbose: Hello World", trace.Text);
            }
        }

        // Job 10
        [Fact]
        public void Job10_AQueuedChainRunsEachMessageThroughItsHandler()
        {
            RecordHandler.Records.Clear();
            // Cast to the concrete dispatcher, whose Add queues messages for a later Execute.
            var dispatcher = (CommandMessageDispatcher) DependencyResolver.Current.GetInstance<ICommandMessageDispatcher>(true);
            dispatcher.Add(new FailMessage());
            dispatcher.Add(new RecordMessage {Text = "after failure"});
            dispatcher.Add<ITraceCommandMessage>(new TraceCommandMessage {Message = "queued"});

            using (var trace = new TraceCapture())
            {
                // The whole chain runs and exceptions don't stop it, so the failing first message
                // doesn't keep the record and trace messages from running. Only the failure is
                // returned, and it carries the exception that was thrown.
                var failures = dispatcher.Execute(processEntireChain: true, stopOnFirstException: false);

                Assert.Contains("Verbose: queued", trace.Text);
                Assert.Equal("fails", failures.Single().Exceptions.Single().Message);
            }
            Assert.Equal(new[] {"after failure"}, RecordHandler.Records);
        }

        [Fact]
        public void TheChainStopsOnAFailureOrAfterASuccessOnlyWhenAsked()
        {
            RecordHandler.Records.Clear();
            var stopOnException = new CommandMessageDispatcher();
            stopOnException.Add(new FailMessage());
            stopOnException.Add(new RecordMessage {Text = "skipped"});
            // The chain stops at the failure, so "skipped" is never recorded.
            stopOnException.Execute(processEntireChain: true, stopOnFirstException: true);

            var stopAfterSuccess = new CommandMessageDispatcher();
            stopAfterSuccess.Add(new RecordMessage {Text = "first"});
            stopAfterSuccess.Add(new RecordMessage {Text = "second"});
            // When the whole chain isn't processed, the dispatcher stops after the first success,
            // so only "first" is recorded.
            stopAfterSuccess.Execute(processEntireChain: false);

            // The same choices set as properties act like the Execute arguments when Execute is
            // called without them.
            var configuredToStopOnException = new CommandMessageDispatcher {StopOnFirstException = true};
            configuredToStopOnException.Add(new FailMessage());
            configuredToStopOnException.Add(new RecordMessage {Text = "skipped"});
            configuredToStopOnException.Execute();

            var configuredToStopAfterSuccess = new CommandMessageDispatcher {ProcessEntireChain = false};
            configuredToStopAfterSuccess.Add(new RecordMessage {Text = "configured"});
            configuredToStopAfterSuccess.Add(new RecordMessage {Text = "skipped"});
            configuredToStopAfterSuccess.Execute();

            // Each success-stopping dispatcher recorded one message, and the two
            // exception-stopping chains recorded nothing.
            Assert.Equal(new[] {"first", "configured"}, RecordHandler.Records);
        }

        // Job 11
        [Fact]
        public void Job11_ALateBoundCommandCallsTheNamedStaticMethod()
        {
            var handler = new LateBoundCommandMessageHandler();
            // Names the target by assembly full name, type full name and method name, with the
            // arguments given in order.
            var message = new LateBoundCommandMessage
                {
                    AssemblyName = typeof(LateBoundTarget).Assembly.FullName,
                    TypeFullName = typeof(LateBoundTarget).FullName,
                    MethodName = "Receive",
                    Parameters = new object[] {"ab", 2}
                };

            handler.Execute(message);
            Assert.Equal("abab", LateBoundTarget.Received);

            message = new LateBoundCommandMessage
                {
                    AssemblyName = message.AssemblyName,
                    TypeFullName = message.TypeFullName,
                    MethodName = "NoSuchMethod"
                };
            // A method name that the type doesn't have fails with ArgumentException.
            Assert.Throws<ArgumentException>(() => handler.Execute(message));
        }

        // Job 12
        [Fact]
        public void Job12_CommandResponsesAndResults()
        {
            var handler = new RecordHandler();
            Assert.True(handler.CanExecute(new RecordMessage {Text = "x"}));
            Assert.False(handler.CanExecute(new RecordMessage()));
            // A trace handler built with a null argument still reports that it can execute a
            // default message.
            Assert.True(new TraceCommandHandler(null).CanExecute(new TraceCommandMessage()));

            var undoable = new UndoableRecordHandler();
            Assert.True(undoable.CanUnexecute(new RecordMessage {Text = "done"}));
            Assert.False(undoable.CanUnexecute(new RecordMessage {Text = "pending"}));

            var response = new CommandResponse();
            var exception = new Exception("e");
            response.AddException(exception);
            Assert.Equal(new[] {exception}, response.Exceptions);
            Assert.Throws<ArgumentException>(() => response.AddException(null));

            var result = new IntResult {Result = 5};
            Assert.Equal(5, result.Result);
            // Result takes a value once, and setting it again throws.
            Assert.Throws<ArgumentException>(() => result.Result = 6);

            IBootstrapCommandResponse bootstrap = new BootstrapCommandResponse {Result = "booted", Success = true};
            Assert.Equal("booted", bootstrap.Result);
            // Null is refused as a bootstrap result.
            Assert.Throws<ArgumentException>(() => bootstrap.Result = null);
        }
    }
}
