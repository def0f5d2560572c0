/*
 * Offers file selection; true means filename holds the chosen path.
 */
namespace ThePingMasterConfiguration.Services
{
    public interface IOpenFileDialogService
    {
        bool ShowDialog(out string filename);
    }
}
