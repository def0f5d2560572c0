/*
 * Delivers a text message; implementations decide how it is shown.
 */
namespace ThePingMasterConfiguration.Services
{
    public interface IMessageService
    {
        void ShowMessage(string message);
    }
}
