/*
 * Runs the service end to end through a subclass that exposes its protected start and stop hooks.
 * Each test gets a fresh temporary directory as the working directory, so the touch commands in
 * the written config create their marker files there. Dispose restores the old directory and
 * deletes the temporary one and the config file. One test pings a local address and an
 * unresolvable one and waits for both markers. The other starts with no config file and expects a
 * logged error and no output.
 */
using System;
using System.IO;
using Xunit;

namespace ThePingMaster.Tests
{
    public class ThePingMasterServiceTests : IDisposable
    {
        private readonly string _originalDirectory = Environment.CurrentDirectory;
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The service reads this file from the application base directory, as the missing-file
        /// message in the second test shows.
        /// </summary>
        private readonly string _configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestPingConfig.xml");

        public ThePingMasterServiceTests()
        {
            Directory.CreateDirectory(_directory);
            // Commands run by the service must use this working directory, because the tests look
            // for the relative marker files here.
            Environment.CurrentDirectory = _directory;
            TestLog.Clear();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _originalDirectory;
            Directory.Delete(_directory, true);
            File.Delete(_configFile);
        }

        private class HostedService : ThePingMasterService
        {
            public void StartService()
            {
                OnStart(null);
            }

            public void StopService()
            {
                OnStop();
            }
        }

        [Fact]
        public void StartPingsEachAddressAndRunsItsCommandUntilStopped()
        {
            // onFailure has spaces around "touch", so failure.mark appears only if that padded
            // name still runs.
            File.WriteAllText(_configFile,
                "<ping interval=\"60000\" timeout=\"1000\" retryAttemptsBeforeFailure=\"2\"" +
                " onSuccess=\"touch\" onSuccessParams=\"success.mark\"" +
                " onFailure=\" touch \" onFailureParams=\"failure.mark\">" +
                "<address>127.0.0.1</address><address>nonexistent.invalid</address></ping>");
            var service = new HostedService();

            service.StartService();

            Assert.True(TestLog.WaitUntil(() => File.Exists(Path.Combine(_directory, "success.mark"))
                && File.Exists(Path.Combine(_directory, "failure.mark"))));
            Assert.Contains("Exception thrown during ping request", TestLog.Messages());
            service.StopService();
            Assert.True(TestLog.WaitUntil(() => TestLog.Messages().Contains("Execution thread is ending")));
            // Exactly one startup message shows that OnStart ran only once.
            Assert.Single(TestLog.Messages().Split('\n'), m => m == "Service starting up");
        }

        [Fact]
        public void StartWithoutConfigFileLogsTheErrorAndRunsNothing()
        {
            var service = new HostedService();

            service.StartService();

            Assert.Contains("Configuration file cannot be found at " + _configFile,
                TestLog.Messages());
            service.StopService();
            // An empty directory shows that no command ran, since any marker would have been
            // created here.
            Assert.Empty(Directory.GetFileSystemEntries(_directory));
        }
    }
}
