/*
 * Logging calls at four levels; Error and Fatal can carry an exception.
 */
using System;

namespace ThePingMaster
{
    public interface ILogger
    {
        void Info(string message);
        void Warning(string message);
        void Error(string message);
        void Error(string message, Exception ex);
        void Fatal(string message);
        void Fatal(string message, Exception ex);
    }
}
