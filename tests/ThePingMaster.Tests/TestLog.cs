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
        public static string Messages()
        {
            var appender = LogManager.GetRepository().GetAppenders().OfType<MemoryAppender>().Single();
            return string.Join("\n", appender.GetEvents().Select(e => e.RenderedMessage));
        }

        public static void Clear()
        {
            new Log4NetLogger();
            LogManager.GetRepository().GetAppenders().OfType<MemoryAppender>().Single().Clear();
        }

        public static bool WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(50);
            }
            return condition();
        }
    }
}
