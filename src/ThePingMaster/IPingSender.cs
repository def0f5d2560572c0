/*
 * Sends one ping to an address and returns the reply.
 */
using System.Net.NetworkInformation;

namespace ThePingMaster
{
    public interface IPingSender
    {
        PingReply Send(string address);
    }
}
