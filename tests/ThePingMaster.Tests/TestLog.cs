/*
 * Reads back the single log4net MemoryAppender from the app config so tests can assert on logged
 * messages. It also offers a polling wait for work done on other threads. Parallel tests are
 * turned off for the assembly because every test shares this appender and the process working
 * directory.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using log4net;
using log4net.Appender;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ThePingMaster.Tests
{
    internal static class TestLog
    {
        private static MemoryAppender Appender
        {
            get
            {
                // Log4NetLogger's static constructor loads the App.config that declares this appender.
                new Log4NetLogger();
                // Single fails unless exactly one MemoryAppender is configured.
                return LogManager.GetRepository().GetAppenders().OfType<MemoryAppender>().Single();
            }
        }

        public static string Messages()
        {
            return string.Join("\n", Appender.GetEvents().Select(e => e.RenderedMessage));
        }

        public static void Clear()
        {
            Appender.Clear();
        }

        public static bool WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 50 ms for up to 30 s, then checks once more so that a condition met at
            // the deadline still counts.
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(50);
            }
            return condition();
        }
    }
}
