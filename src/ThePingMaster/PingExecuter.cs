/*
 * Runs the monitoring loop. Each cycle pings every configured address in turn, retrying failures,
 * then runs the success or failure command for that address. The shared ManualResetEvent is both
 * the wait between cycles and the stop signal. Start blocks, so the caller gives it its own
 * thread.
 */
using System;
using System.Threading;

namespace ThePingMaster
{
    public class PingExecuter
    {
        private readonly ManualResetEvent _resetEvent;
        private readonly IConfiguration _configuration;
        private readonly IPingSender _pingSender;
        private readonly ICommandExecuter _commandExecuter;
        private readonly ILogger _logger;

        public PingExecuter(ILogger logger, IConfiguration configuration, IPingSender pingSender,
            ICommandExecuter commandExecuter, ManualResetEvent resetEvent)
        {
            // Every dependency is required; a null fails here, not later on the worker thread.
            if (resetEvent == null)
                throw new ArgumentNullException("resetEvent");
            if (logger == null)
                throw new ArgumentNullException("logger");
            if (configuration == null)
                throw new ArgumentNullException("configuration");
            if (pingSender == null)
                throw new ArgumentNullException("pingSender");
            if (commandExecuter == null)
                throw new ArgumentNullException("commandExecuter");

            _resetEvent = resetEvent;
            _pingSender = pingSender;
            _commandExecuter = commandExecuter;
            _configuration = configuration;
            _logger = logger;
        }

        public void Start()
        {
            do
            {
                foreach (var address in _configuration.Addresses)
                {
                    // Counted per address, so each address gets the full retry budget.
                    int pingAttempts = 0;

                    bool success;
                    // With RetryAttemptsBeforeFailure = 3: fail, fail, succeed runs the success
                    // command; three failed replies leave pingAttempts at 3 and run the failure
                    // command.
                    do
                    {
                        success = false;
                        try
                        {
                            var result = _pingSender.Send(address);

                            success = result.Status == System.Net.NetworkInformation.IPStatus.Success;
                            pingAttempts++;

                        }
                        catch (Exception ex)
                        {
                            _logger.Error("Exception thrown during ping request", ex);
                            success = false;
                            // An exception counts as failure and jumps the count to the limit, so
                            // this address gets no more attempts this cycle.
                            pingAttempts = _configuration.RetryAttemptsBeforeFailure;
                        }

                    } while (!success && pingAttempts < _configuration.RetryAttemptsBeforeFailure);

                    // A command runs for every address on every cycle, not only when the result
                    // changes.
                    if (success)
                    {
                        RunSuccessCommand();
                    }
                    else
                    {
                        RunFailCommand();
                    }

                    // if this is set then we should shut down
                    if (_resetEvent.WaitOne(1)) break;
                }
            }
            // wait interval
            while (!_resetEvent.WaitOne(_configuration.Interval));

            // Reached once the event is set; a manual-reset event stays signalled, so after the
            // one-millisecond check breaks out, the outer WaitOne also returns true at once.
            _logger.Info("Execution thread is ending");
        }

        private void RunFailCommand()
        {
            if (ShouldRunFailCommand)
            {
                _commandExecuter.Execute(_configuration.FailureCommand, _configuration.FailureCommandParams);
            }
        }

        private void RunSuccessCommand()
        {
            if (ShouldRunSuccessCommand)
            {
                _commandExecuter.Execute(_configuration.SuccessCommand, _configuration.SuccessCommandParams);
            }
        }

        private bool ShouldRunFailCommand
        {
            // A null or empty command name disables that outcome's command.
            get { return !string.IsNullOrEmpty(_configuration.FailureCommand);}
        }

        private bool ShouldRunSuccessCommand
        {
            get { return !string.IsNullOrEmpty(_configuration.SuccessCommand); }
        }
    }
}
