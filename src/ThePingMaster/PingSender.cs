/*
 * Wraps one reused Ping with a fixed 32-byte payload, the don't-fragment flag and the
 * constructor's timeout.
 */
using System.Net.NetworkInformation;
using System.Text;

namespace ThePingMaster
{
    class PingSender : IPingSender
    {
        private readonly Ping _pingSender;
        private readonly PingOptions _options;
        private readonly byte[] _buffer;
        private readonly int _timeout;
        public PingSender(int timeout)
        {
            _pingSender = new Ping();
            // Create a buffer of 32 bytes of data to be transmitted.
            _options = new PingOptions
            {
                DontFragment = true
            };
            var data = "".PadLeft(32, '*');
            _buffer = Encoding.ASCII.GetBytes(data);
            _timeout = timeout;
        }

        public PingReply Send(string address)
        {
            // A reply that doesn't arrive within _timeout milliseconds comes back with a
            // non-success status.
            return _pingSender.Send(address, _timeout, _buffer, _options);
        }
    }
}
