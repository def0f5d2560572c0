/*
 * Checks that running a missing program is logged through log4net, read back with TestLog, instead
 * of throwing out of Execute.
 */
using Xunit;

namespace ThePingMaster.Tests
{
    public class CommandExecuterTests
    {
        [Fact]
        public void ExecuteOfAMissingProgramLogsTheError()
        {
            // Clearing first keeps messages from earlier tests out of the assertion.
            TestLog.Clear();

            new CommandExecuter(new Log4NetLogger()).Execute("/nonexistent/program", "");

            Assert.Contains("Error occurred running command /nonexistent/program", TestLog.Messages());
        }
    }
}
