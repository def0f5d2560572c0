/*
 * Builds the main window and binds it to one ConfigurationModel, which the browse button's command
 * also updates.
 */
using System.Windows;
using ThePingMasterConfiguration.Commands;
using ThePingMasterConfiguration.Services;
using ThePingMasterConfiguration.ViewModels;

namespace ThePingMasterConfiguration
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            var configurationModel = new ConfigurationModel();
            DataContext = configurationModel;
            // The command gets the same model instance as DataContext, so a picked file appears
            // through the binding.
            BrowseButton.Command = new BrowseSuccessCommand(new OpenFileDialogService(), configurationModel);
        }
    }
}
