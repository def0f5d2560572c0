/*
 * Windows service that, on start, reads the ping settings from an XML file named in appSettings
 * and runs PingExecuter on a new thread. On stop it sets the shared termination event so that
 * thread ends its loop. Nothing in this code resets the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace ThePingMaster
{
    public class ThePingMasterService : ServiceBase
    {
        private readonly ILogger _logger;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "Service1";
        }

        private IContainer components = null;
        /// <summary>
        /// Manual-reset, so once OnStop sets it, every later WaitOne in the worker returns at once.
        /// </summary>
        private readonly ManualResetEvent _terminationEvent = new ManualResetEvent(false);

        public ThePingMasterService()
        {
            InitializeComponent();
            _logger = new Log4NetLogger();
        }

        protected override void OnStart(string[] args)
        {
            _logger.Info("Service starting up");
            var addresses = new List<string>();

            // Resolved against the application's base directory, not the working directory.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationManager.AppSettings["configFile"]);

            // A missing file is only logged; OnStart still returns, so the service runs with no
            // worker thread.
            if (!File.Exists(path))
            {
                _logger.Error(string.Format("Configuration file cannot be found at {0}", path));
            }
            else
            {
                // With XmlResolver null, resources the document references are not fetched.
                var config = XDocument.Load(new System.Xml.XmlTextReader(path) { XmlResolver = null });

                // Only the root's direct address children are read; each one's text becomes one
                // address.
                var addressElements = config.Root.Elements(XName.Get("address"));

                foreach (var addressElement in addressElements)
                {
                    addresses.Add(addressElement.Value);
                }

                // Every attribute here must exist on the root and the numeric ones must hold
                // integer text, or OnStart throws. Command names are trimmed, so whitespace alone
                // disables a command; parameters are kept as written.
                var settings = new ConfigurationSettings
                {
                    Addresses = addresses,
                    FailureCommand = config.Root.Attribute("onFailure").Value.Trim(),
                    FailureCommandParams = config.Root.Attribute("onFailureParams").Value,
                    Interval = int.Parse(config.Root.Attribute("interval").Value),
                    RetryAttemptsBeforeFailure = int.Parse(config.Root.Attribute("retryAttemptsBeforeFailure").Value),
                    SuccessCommand = config.Root.Attribute("onSuccess").Value.Trim(),
                    SuccessCommandParams = config.Root.Attribute("onSuccessParams").Value,
                    Timeout = int.Parse(config.Root.Attribute("timeout").Value)
                };

                var pingExecuter = new PingExecuter(_logger, settings, new PingSender(settings.Timeout),
                    new CommandExecuter(_logger),
                    _terminationEvent);

                // Start blocks until the event is set, so it gets its own thread and OnStart can
                // return.
                new Thread(pingExecuter.Start).Start();
            }
        }

        protected override void OnStop()
        {
            _logger.Info("Service stopping");
            // Only signals; the worker may still be inside a ping when OnStop returns.
            _terminationEvent.Set();
        }
    }
}
