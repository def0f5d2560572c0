/*
 * Adapts ILogger to one static log4net logger named for this type, mapping Warning to Warn and
 * passing exceptions through.
 */
using System;
using log4net;
using log4net.Config;

namespace ThePingMaster
{
    public class Log4NetLogger : ILogger
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(Log4NetLogger));

        /// <summary>
        /// Runs once before first use and loads log4net settings from the application config file,
        /// so output is routed before anything logs.
        /// </summary>
        static Log4NetLogger()
        {
            XmlConfigurator.Configure();
        }

        public void Info(string message)
        {
            Logger.Info(message);
        }

        public void Warning(string message)
        {
            Logger.Warn(message);
        }

        public void Error(string message)
        {
            Logger.Error(message);
        }

        public void Error(string message, Exception ex)
        {
            Logger.Error(message, ex);
        }

        public void Fatal(string message)
        {
            Logger.Fatal(message);
        }

        public void Fatal(string message, Exception ex)
        {
            Logger.Fatal(message, ex);
        }
    }
}
