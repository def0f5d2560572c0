/*
 * Drives PingExecuter with a scripted ping sender and a command runner that records each command
 * line, so tests can count sends and see which command ran. Every test goes through StartOnce,
 * which passes Start an already-set reset event; Start makes one pass, and the tests read the
 * counts as soon as it returns. Replies are built through reflection. The cases cover retries on a
 * non-success status, a single failure run when Send throws, the success command, and skipping an
 * empty success command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Threading;
using Xunit;

namespace ThePingMaster.Tests
{
    public class PingExecuterTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so this list starts empty in every
        /// test, and the recorder adds to this same list.
        /// </summary>
        private readonly List<string> _executed = new List<string>();
        /// <summary>
        /// Counts calls to the stub sender across all StartOnce calls within one test.
        /// </summary>
        private int _sends;

        private class RecordingCommandExecuter : ICommandExecuter
        {
            private readonly List<string> _executed;

            public RecordingCommandExecuter(List<string> executed)
            {
                _executed = executed;
            }

            public void Execute(string command, string parameters)
            {
                // Parts are joined with one space, so "fail" with "down" is recorded as "fail
                // down".
                _executed.Add(command + " " + parameters);
            }
        }

        private class StubPingSender : IPingSender
        {
            private readonly Func<PingReply> _reply;

            public StubPingSender(Func<PingReply> reply)
            {
                _reply = reply;
            }

            public PingReply Send(string address)
            {
                // The delegate runs on each send, so a delegate that throws makes Send throw.
                return _reply();
            }
        }

        private static PingReply Reply(IPStatus status)
        {
            // Creates the reply without running a constructor, then writes the status into its
            // single private IPStatus field; Single throws if there is none or more than one.
            var reply = (PingReply)FormatterServices.GetUninitializedObject(typeof(PingReply));
            typeof(PingReply).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Single(f => f.FieldType == typeof(IPStatus)).SetValue(reply, status);
            return reply;
        }

        // The reset event is set before Start, so Start makes one pass over the first address and ends.
        private void StartOnce(Func<PingReply> reply, string successCommand, params string[] addresses)
        {
            // The test with three retries expects three sends. The params "up" and "down" let each
            // recorded line show which command ran.
            var configuration = new ConfigurationSettings
            {
                Addresses = addresses,
                Interval = 60000,
                RetryAttemptsBeforeFailure = 3,
                SuccessCommand = successCommand,
                SuccessCommandParams = "up",
                FailureCommand = "fail",
                FailureCommandParams = "down"
            };
            // The wrapper counts each send before it returns the reply or lets the delegate's
            // exception pass through.
            new PingExecuter(new Log4NetLogger(), configuration, new StubPingSender(() => { _sends++; return reply(); }),
                new RecordingCommandExecuter(_executed), new ManualResetEvent(true)).Start();
        }

        [Fact]
        public void ReplyThatIsNotSuccessIsRetriedThenRunsTheFailureCommand()
        {
            StartOnce(() => Reply(IPStatus.TimedOut), "ok", "host");

            // Three sends match RetryAttemptsBeforeFailure, and the failure command runs once
            // after them.
            Assert.Equal(3, _sends);
            Assert.Equal(new[] { "fail down" }, _executed);
        }

        [Fact]
        public void SendThatThrowsRunsTheFailureCommandWithoutRetry()
        {
            TestLog.Clear();

            StartOnce(() => { throw new PingException("no such host"); }, "ok", "host");

            // A single send shows that a thrown exception is not retried the way a non-success
            // reply is.
            Assert.Equal(1, _sends);
            Assert.Equal(new[] { "fail down" }, _executed);
            Assert.Contains("Exception thrown during ping request", TestLog.Messages());
        }

        [Fact]
        public void SuccessRunsTheSuccessCommandAndAnEmptyCommandRunsNothing()
        {
            StartOnce(() => Reply(IPStatus.Success), "ok", "host");
            // The second run has an empty success command and must add nothing to _executed.
            StartOnce(() => Reply(IPStatus.Success), "", "host");

            Assert.Equal(new[] { "ok up" }, _executed);
        }

        [Fact]
        public void SetResetEventEndsStartBeforeTheNextAddress()
        {
            TestLog.Clear();

            StartOnce(() => Reply(IPStatus.Success), "ok", "first", "second");

            // One send with two addresses shows that the set event stops the loop after "first".
            Assert.Equal(1, _sends);
            Assert.Contains("Execution thread is ending", TestLog.Messages());
        }
    }
}
