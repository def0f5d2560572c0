/*
 * Runs a named command with an argument string.
 */
namespace ThePingMaster
{
    public interface ICommandExecuter
    {
        void Execute(string command, string parameters);
    }
}
