/*
 * Shows an about view; implementations decide how it is displayed.
 */
namespace ThePingMasterConfiguration.Services
{
    public interface IAboutService
    {
        void Show();
    }
}
