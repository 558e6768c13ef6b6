/*
 * Tests the actions pane view model on top of TestHost, whose host holds two items ("TBD", "???"),
 * a MARK_AS_COMPLETE function that removes its argument from that same collection, and the "II"
 * settings window. The pane reaches the host only through an ExtensionWordCommunicator wrapped
 * around Host. Each test drives a pane command, then checks the change on Host or Items. Dialogs
 * are recorded instead of shown, and every one returns true.
 */
using System.Collections.Generic;
using Symenex.IncompleteItems.UI.APICommunication;
using Symenex.IncompleteItems.UI.ViewModels;
using Xunit;

namespace Symenex.IncompleteItems.UI.Tests
{
    public class ActionsPaneTests : TestHost
    {
        /// <summary>
        /// Builds a new communicator and pane on each call, so a test that changes Host first sees
        /// the pane start from that state.
        /// </summary>
        private ActionsPaneViewModel OpenPane()
        {
            return new ActionsPaneViewModel(new ExtensionWordCommunicator(Host));
        }

        [Fact]
        public void ListsTheHostsItemsNavigatesToOneAndMarksOneAsComplete()
        {
            var pane = OpenPane();
            var first = Items[0];
            var second = Items[1];
            // Same rather than Equal: the pane must expose the host's own collection, so a removal
            // made by the host function shows through it at once.
            Assert.Same(Items, pane.IncompleteItems);

            pane.NavigateCommand.Execute(second);
            Assert.Same(second, Host.NavigatedTo);

            // The host function removes the item from Items, which leaves only the second item.
            pane.MarkAsCompleteCommand.Execute(first);
            Assert.Equal(new[] { second }, pane.IncompleteItems);
        }

        [Fact]
        public void SettingsButtonOpensTheSettingsWindowWithTheStoredMarkupsOnlyWhenAllowed()
        {
            // Only the first element of the tuple is used; its ID and Name are looked for among
            // the tab's markups below.
            var (stored, _) = SettingsTests.StoreTwoMarkups();
            var settingsWindow = (IncompleteItemsSettingsWindowViewModel)Host.SettingsWindows["II"];
            var saved = false;
            // The recording dialog service returns true for every dialog, which is what lets the
            // save notification fire and set this flag.
            settingsWindow.SettingsSaved += (sender, e) => saved = true;
            Host.AreSettingsEnabled = false;
            var pane = OpenPane();
            // The same pane is asked again after the host flag changes, so SettingsCommand must
            // read the host each time rather than at construction.
            Assert.False(pane.SettingsCommand.CanExecute(null));

            Host.AreSettingsEnabled = true;
            Assert.True(pane.SettingsCommand.CanExecute(null));
            pane.SettingsCommand.Execute(null);

            // Exactly one dialog is recorded, and it is the settings window view model itself, not
            // a copy.
            Assert.Same(settingsWindow, Assert.Single(Dialogs.Shown));
            var tab = (IncompleteItemsSettingsTabViewModel)settingsWindow.SelectedTab;
            Assert.Contains(tab.Markups, x => x.Id == stored.ID && x.MarkupName == stored.Name);
            Assert.True(saved);
        }

        [Fact]
        public void MonitoringToggleSwitchesTheHostsWatchingAndFollowsIt()
        {
            // Set before the pane is opened, so the toggle's first IsWatching comes from the host.
            Host.SynchStatus = true;
            var toggle = OpenPane().MonitoringToggle;
            Assert.True(toggle.IsWatching);

            // Each execution flips the host's SynchStatus, and the toggle follows it.
            toggle.ToggleCommand.Execute(null);
            Assert.False(Host.SynchStatus);
            Assert.False(toggle.IsWatching);
            toggle.ToggleCommand.Execute(null);
            Assert.True(Host.SynchStatus);

            // This bypasses the command; the host's setter raises SynchStatusChanged, and the
            // toggle must follow that alone.
            Host.SynchStatus = false;
            Assert.False(toggle.IsWatching);
        }

        [Fact]
        public void HidingTheHelpNoteAnnouncesItAndIsRemembered()
        {
            var helpNote = OpenPane().HelpControl;
            var announced = new List<string>();
            helpNote.PropertyChanged += (sender, e) => announced.Add(e.PropertyName);
            Assert.True(helpNote.ShowControl);

            // Hiding must both clear ShowControl and announce it, or a bound view would not
            // update.
            helpNote.HideControl.Execute(null);

            Assert.False(helpNote.ShowControl);
            Assert.Contains("ShowControl", announced);
            // A new instance also starts hidden, so the hidden state outlives the view model that
            // set it.
            Assert.False(new HelpNoteViewModel().ShowControl);
        }
    }
}
