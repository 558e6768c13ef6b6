// Stand-in for the host, Symenex IQ inside Microsoft Word: what it hands to an extension and serves it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Microsoft.Office.Interop.Word;
using Symenex.IQ.Build;
using Symenex.IQ.Extensions.APICommunication;
using Symenex.SettingsWindow;

namespace Symenex.IQ.Extensions
{
    /// <summary>
    /// The extension object that the host hands to the extension's controls, with what the host serves.
    /// </summary>
    public class ExtensionWord
    {
        private bool _synchStatus;

        /// <summary>
        /// The named collections, each an ObservableCollection.
        /// </summary>
        public Dictionary<string, object> Collections { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The API functions by API name and function name.
        /// </summary>
        public Dictionary<(string Api, string Function), Delegate> Functions { get; } = new Dictionary<(string Api, string Function), Delegate>();

        /// <summary>
        /// The settings windows by key.
        /// </summary>
        public Dictionary<string, ISettingsWindow> SettingsWindows { get; } = new Dictionary<string, ISettingsWindow>();

        public bool AreSettingsEnabled { get; set; }

        public Document ActiveDocument { get; set; }

        /// <summary>
        /// The item in the document that the host navigated to last.
        /// </summary>
        public GroupWordsIQ NavigatedTo { get; set; }

        /// <summary>
        /// Whether the host watches the document for changes; setting it raises SynchStatusChanged.
        /// </summary>
        public bool SynchStatus
        {
            get { return _synchStatus; }
            set
            {
                _synchStatus = value;
                SynchStatusChanged?.Invoke(value);
            }
        }

        public event Action<bool> SynchStatusChanged;
    }

    namespace Wpf
    {
        public class BaseControl : UserControl
        {
            public ExtensionWord BaseObject { get; set; }
        }
    }

    namespace APICommunication
    {
        public delegate bool Function_Bool_1P_GroupWordsIQ(GroupWordsIQ groupWordsIq);

        public interface IEagleEyeController
        {
            bool SynchStatus { get; }
            event Action<bool> SynchStatusChanged;
            void SwitchChangesWatching(bool watch);
            void ShowSettings(string key);
            bool GetAreSettingsEnabled();
            void NavigateToObject(GroupWordsIQ groupWordsIq);
        }

        /// <summary>
        /// The extension's way to the host: its collections, functions, settings windows and monitoring.
        /// </summary>
        public class EagleEyeController : IEagleEyeController
        {
            private readonly ExtensionWord _extension;

            public EagleEyeController(ExtensionWord extension)
            {
                _extension = extension;
            }

            public bool SynchStatus
            {
                get { return _extension.SynchStatus; }
            }

            public event Action<bool> SynchStatusChanged
            {
                add { _extension.SynchStatusChanged += value; }
                remove { _extension.SynchStatusChanged -= value; }
            }

            public void SwitchChangesWatching(bool watch)
            {
                _extension.SynchStatus = watch;
            }

            public void ShowSettings(string key)
            {
                var settingsWindow = _extension.SettingsWindows[key];
                settingsWindow.Document = _extension.ActiveDocument;
                if (settingsWindow.ShowDialog() == true)
                {
                    settingsWindow.NotifySettingsSaved();
                }
            }

            public bool GetAreSettingsEnabled()
            {
                return _extension.AreSettingsEnabled;
            }

            public void NavigateToObject(GroupWordsIQ groupWordsIq)
            {
                _extension.NavigatedTo = groupWordsIq;
            }

            protected ObservableCollection<T> GetCollection<T>(string name)
            {
                return (ObservableCollection<T>)_extension.Collections[name];
            }

            /// <summary>
            /// The host's function; the stand-in serves one version and overload of each.
            /// </summary>
            protected T GetDelegate<T>(string api, int version, string function, int overload) where T : Delegate
            {
                return (T)_extension.Functions[(api, function)];
            }
        }
    }
}
