/*
 * Tests the browse command against a scripted dialog. The first Execute picks a file and sets
 * OnSuccess. A second Execute, cancelled, must leave OnSuccess alone and raise no further change
 * notification.
 */
using System.Collections.Generic;
using ThePingMasterConfiguration.Commands;
using ThePingMasterConfiguration.Services;
using ThePingMasterConfiguration.ViewModels;
using Xunit;

namespace ThePingMaster.Tests
{
    public class BrowseSuccessCommandTests
    {
        /// <summary>
        /// A null Picked acts as a cancel; any other value is reported as a pick with that name.
        /// </summary>
        private class StubOpenFileDialogService : IOpenFileDialogService
        {
            public string Picked;

            public bool ShowDialog(out string filename)
            {
                filename = Picked;
                return Picked != null;
            }
        }

        [Fact]
        public void BrowseSetsOnSuccessToThePickedFileAndKeepsItWhenCancelled()
        {
            var dialog = new StubOpenFileDialogService { Picked = "/usr/bin/notify" };
            var model = new ConfigurationModel();
            var changed = new List<string>();
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            var command = new BrowseSuccessCommand(dialog, model);

            command.Execute(null);
            dialog.Picked = null;
            command.Execute(null);

            Assert.Equal("/usr/bin/notify", model.OnSuccess);
            // Every set of OnSuccess raises a notification, so exactly one entry proves that the
            // cancelled second Execute never set it.
            Assert.Equal(new[] { "OnSuccess" }, changed);
        }
    }
}
