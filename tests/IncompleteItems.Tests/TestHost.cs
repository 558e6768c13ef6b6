using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Office.Interop.Word;
using Symenex.Common.WPF.Dialogs;
using Symenex.Common.WPF.ViewModels;
using Symenex.IncompleteItems.UI.ViewModels;
using Symenex.IQ.Build;
using Symenex.IQ.Extensions;
using Symenex.IQ.Extensions.APICommunication;
using Xunit;

// The tests share the dialog service and the application-data folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Symenex.IncompleteItems.UI.Tests
{
    /// <summary>
    /// Records the dialogs instead of opening windows, and answers a confirmation as a user would.
    /// </summary>
    public class RecordingDialogService : DialogService
    {
        public List<object> Shown { get; } = new List<object>();
        public bool ConfirmAnswer { get; set; }

        public override bool? ShowDialog(object viewModel)
        {
            Shown.Add(viewModel);
            var confirm = viewModel as IConfirmWindowViewModel;
            if (confirm != null)
            {
                (ConfirmAnswer ? confirm.YesCommand : confirm.NoCommand).Execute(null);
            }
            return true;
        }
    }

    /// <summary>
    /// Each test gets an empty application-data folder, a recording dialog service,
    /// and the host's extension set up as the host's part sets it up.
    /// </summary>
    public abstract class TestHost : IDisposable
    {
        private readonly string _appData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected TestHost()
        {
            // Points the XDG config location at this test's own folder, which Dispose deletes.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
            // This is a static instance, replaced by each test.
            DialogService.Instance = Dialogs;
            Items = new ObservableCollection<GroupWordsIQ> { new GroupWordsIQ { Text = "TBD" }, new GroupWordsIQ { Text = "???" } };
            Host = new ExtensionWord { AreSettingsEnabled = true, ActiveDocument = new Document() };
            Host.Collections["IncompleteItems"] = Items;
            // Marking an item complete removes it from Items and returns Remove's result, which is
            // false if the item is already gone.
            Host.Functions[("IncompleteItems", "MARK_AS_COMPLETE")] = new Function_Bool_1P_GroupWordsIQ(item => Items.Remove(item));
            Host.SettingsWindows["II"] = new IncompleteItemsSettingsWindowViewModel();
        }

        protected RecordingDialogService Dialogs { get; } = new RecordingDialogService();
        protected ExtensionWord Host { get; }
        protected ObservableCollection<GroupWordsIQ> Items { get; }

        /// <summary>
        /// Opens the "II" settings through the host; later dialogs are recorded anew.
        /// </summary>
        protected IncompleteItemsSettingsWindowViewModel OpenSettings(out IncompleteItemsSettingsTabViewModel tab)
        {
            new EagleEyeController(Host).ShowSettings("II");
            var settings = (IncompleteItemsSettingsWindowViewModel)Host.SettingsWindows["II"];
            // The host must show exactly the registered settings instance, once; clearing
            // afterwards leaves later assertions seeing only dialogs raised after opening.
            Assert.Same(settings, Assert.Single(Dialogs.Shown));
            Dialogs.Shown.Clear();
            tab = (IncompleteItemsSettingsTabViewModel)settings.SelectedTab;
            return settings;
        }

        protected static void FillMarkup(IncompleteItemsSettingsTabViewModel tab, string name, string text)
        {
            tab.Markup.MarkupName = name;
            tab.Markup.SampleText = text;
        }

        public void Dispose()
        {
            // The folder is never created here, so it may not exist.
            if (Directory.Exists(_appData))
            {
                Directory.Delete(_appData, true);
            }
        }
    }
}
