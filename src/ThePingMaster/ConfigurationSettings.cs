/*
 * Holds the ping settings the service reads from its XML file. Its setters let the service fill it
 * with an object initializer, while consumers see only the read-only IConfiguration view.
 */
using System.Collections.Generic;

namespace ThePingMaster
{
    internal class ConfigurationSettings : IConfiguration
    {
        /// <summary>
        /// Pinged in this order on every cycle; an empty sequence means each cycle pings nothing.
        /// </summary>
        public IEnumerable<string> Addresses
        {
            get { return _Addresses; }
            set { _Addresses = value; }
        }

        private IEnumerable<string> _Addresses;

        /// <summary>
        /// Milliseconds PingExecuter waits on the termination event between cycles.
        /// </summary>
        public int Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        private int _Interval;

        public string SuccessCommand
        {
            get { return _SuccessCommand; }
            set { _SuccessCommand = value; }
        }

        private string _SuccessCommand;

        public string SuccessCommandParams
        {
            get { return _SuccessCommandParams; }
            set { _SuccessCommandParams = value; }
        }

        private string _SuccessCommandParams;

        public string FailureCommand
        {
            get { return _FailureCommand; }
            set { _FailureCommand = value; }
        }

        private string _FailureCommand;
        public string FailureCommandParams
        {
            get { return _FailureCommandParams; }
            set { _FailureCommandParams = value; }
        }

        private string _FailureCommandParams;

        /// <summary>
        /// Pings allowed per address before the failure command runs; one ping is always sent, even
        /// when this is zero or negative.
        /// </summary>
        public int RetryAttemptsBeforeFailure
        {
            get { return _RetryAttemptsBeforeFailure; }
            set { _RetryAttemptsBeforeFailure = value; }
        }

        private int _RetryAttemptsBeforeFailure;

        /// <summary>
        /// Per-ping reply timeout in milliseconds, handed to PingSender.
        /// </summary>
        public int Timeout
        {
            get { return _Timeout; }
            set { _Timeout = value; }
        }
        
        private int _Timeout;
    }
}
