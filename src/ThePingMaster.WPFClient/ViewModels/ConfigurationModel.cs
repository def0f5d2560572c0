/*
 * Holds the path of the program to run on success, and raises PropertyChanged on every set so that
 * bound WPF controls refresh.
 */
using System.ComponentModel;

namespace ThePingMasterConfiguration.ViewModels
{
    public class ConfigurationModel : INotifyPropertyChanged
    {
        private string _onSuccess;

        public string OnSuccess
        {
            get { return _onSuccess; }
            set
            {
                _onSuccess = value;
                // This is raised even when the new value equals the old one, and skipped by the
                // null-conditional when nobody has subscribed.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OnSuccess)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
