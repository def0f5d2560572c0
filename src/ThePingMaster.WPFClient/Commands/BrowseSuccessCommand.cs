/*
 * Lets the user pick a file through the injected dialog service and writes the chosen path into
 * the shared ConfigurationModel's OnSuccess property. The dialog's boolean result decides whether
 * anything is written.
 */
using System;
using System.Windows.Input;
using ThePingMasterConfiguration.Services;
using ThePingMasterConfiguration.ViewModels;

namespace ThePingMasterConfiguration.Commands
{
    public class BrowseSuccessCommand : ICommand
    {
        private readonly IOpenFileDialogService _dialogService;
        private readonly ConfigurationModel _configurationModel;

        public BrowseSuccessCommand(
            IOpenFileDialogService dialogService,
            ConfigurationModel configurationModel)
        {
            _dialogService = dialogService;
            _configurationModel = configurationModel;
        }

        public void Execute(object parameter)
        {
            // If the dialog returns false, OnSuccess keeps its earlier value and filename is
            // ignored.
            if(_dialogService.ShowDialog(out string filename))
                _configurationModel.OnSuccess = filename;
        }

        public bool CanExecute(object parameter) { return true; }
        public event EventHandler CanExecuteChanged;
    }
}
