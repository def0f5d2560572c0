/*
 * Shows the system open-file dialog and reports whether a file was picked, passing back its name.
 */
using Microsoft.Win32;

namespace ThePingMasterConfiguration.Services
{
    public class OpenFileDialogService : IOpenFileDialogService
    {
        public bool ShowDialog(out string filename)
        {
            var dialog = new OpenFileDialog();
            // ShowDialog returns a nullable bool, so both null and false count as not picked;
            // filename is still set, and callers must check the result.
            var picked = dialog.ShowDialog() == true;
            filename = dialog.FileName;
            return picked;
        }
    }
}
