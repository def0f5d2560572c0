/*
 * Starts an external program with an argument string; a launch failure is logged through the
 * injected logger, not thrown.
 */
using System;
using System.Diagnostics;

namespace ThePingMaster
{
    public class CommandExecuter : ICommandExecuter
    {
        private readonly ILogger _logger;
        public CommandExecuter(ILogger logger)
        {
            _logger = logger;
        }

        public void Execute(string command, string parameters)
        {
            try
            {
                // Doesn't wait for the process or read its exit code.
                Process.Start(command, parameters);
            }
            catch (Exception ex)
            {
                _logger.Error(string.Format("Error occurred running command {0}",command), ex);
            }
        }
    }
}
