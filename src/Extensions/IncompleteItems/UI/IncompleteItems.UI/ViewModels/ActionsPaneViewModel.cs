/*
 * Backs the actions pane with the host's incomplete-items collection and commands that open
 * settings, navigate to an item and mark an item complete, along with a monitoring toggle and a
 * help note. Every action goes through the ICommunicator passed to the constructor, and apart from
 * the collection reference it receives, the view model holds no item state.
 */
using System.Windows;
using System.Windows.Input;
using Symenex.Common.WPF.Helpers;
using Symenex.IncompleteItems.UI.APICommunication;
using Symenex.IncompleteItems.UI.Properties;
using Symenex.Common.WPF.ICommands;
using Symenex.Common.WPF.ViewModels;
using Symenex.IQ.Build;
using Symenex.IQ.Extensions.APICommunication;
using System.Collections.ObjectModel;

namespace Symenex.IncompleteItems.UI.ViewModels
{
    public class ActionsPaneViewModel : ViewModelBase
    {
        private readonly ICommunicator _api;
        public HelpNoteViewModel HelpControl { get; private set; }

        public ObservableCollection<GroupWordsIQ> IncompleteItems { get; private set; }
        public ICommand NavigateCommand { get; private set; }
        public MonitoringToggleControlViewModel MonitoringToggle { get; set; }
        public ICommand SettingsCommand { get; private set; }
        public ICommand MarkAsCompleteCommand { get; private set; }

        public ActionsPaneViewModel(ICommunicator api)
        {
            _api = api;
            // The second lambda is the enabled check, and it asks the communicator each time it
            // runs.
            SettingsCommand = new EECommand(() => api.ShowSettings("II") , () => api.GetAreSettingsEnabled());
            MonitoringToggle = new MonitoringToggleControlViewModel(api, Resources.LblWatchingForChanges, Resources.LblNotWatchingForChanges, Resources.BtnWatchingForChangesToolTip);
            // The collection is fetched once, so the pane shows later changes only if the host
            // updates this same ObservableCollection.
            IncompleteItems = api.GetIncompleteItems();
            NavigateCommand = new EECommand<GroupWordsIQ>(Navigate);
            MarkAsCompleteCommand = new EECommand<GroupWordsIQ>(MarkAsComplete);
            HelpControl = new HelpNoteViewModel();
        }


        private void Navigate(GroupWordsIQ groupWordsIq)
        {
            _api.NavigateToObject(groupWordsIq);
        }

        private void MarkAsComplete(GroupWordsIQ groupWordsIq)
        {
            _api.MarkAsComplete(groupWordsIq);
        }
    }
}
