// Does the host's part, as Symenex IQ does inside Word: sets up the extension and shows its actions pane.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Office.Interop.Word;
using Symenex.IncompleteItems.UI;
using Symenex.IncompleteItems.UI.Controls;
using Symenex.IncompleteItems.UI.ViewModels;
using Symenex.IQ.Build;
using Symenex.IQ.Build.IncompleteItems.Settings;
using Symenex.IQ.Extensions;
using Symenex.IQ.Extensions.APICommunication;

namespace IncompleteItems.Host
{
    public static class Program
    {
        /// <summary>
        /// WPF needs the UI thread to run in a single-threaded apartment, so Main must carry this
        /// attribute.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // This one collection is shared: it is registered on the extension, shrunk by the
            // MARK_AS_COMPLETE function and grown by MarkIncompleteHandler.
            var items = new ObservableCollection<GroupWordsIQ> { new GroupWordsIQ { Text = "TBD" }, new GroupWordsIQ { Text = "[Insert copyright]" } };
            var extension = new ExtensionWord { AreSettingsEnabled = true, ActiveDocument = new Document() };
            extension.Collections["IncompleteItems"] = items;
            // Removes the given item and returns true, even when the item was not in the
            // collection.
            extension.Functions[("IncompleteItems", "MARK_AS_COMPLETE")] = new Function_Bool_1P_GroupWordsIQ(item =>
            {
                items.Remove(item);
                return true;
            });
            extension.SettingsWindows["II"] = new IncompleteItemsSettingsWindowViewModel();

            // The first item is a repeatable marker, a yellow-highlighted underscore run; the
            // second spans from a bold "[Insert" run to a bold "]" run.
            var settings = new IncompleteItemSettings
            {
                IncompleteItems =
                {
                    new IncompleteItem { ShowOnMenu = true, Repeatable = true, Marker = "<w:r><w:rPr><w:highlight w:val=\"yellow\"/></w:rPr><w:t>_</w:t></w:r>" },
                    new IncompleteItem { ShowOnMenu = true, StartingPattern = "<w:r><w:rPr><w:b/></w:rPr><w:t>[Insert</w:t></w:r>", EndingPattern = "<w:r><w:rPr><w:b/></w:rPr><w:t>]</w:t></w:r>" }
                }
            };
            // Stands in for Word's right-click on a selection.
            var markButton = new Button { Content = "Mark the selection incomplete..." };
            // Each click opens a new window over the same settings and item collection.
            markButton.Click += (sender, e) => new MarkIncompleteContextMenuWindow(new MarkIncompleteHandler(items)) { DataContext = settings }.Show();

            var panel = new DockPanel();
            // The dock must be set before the button is added; the pane, added last, fills the
            // remaining space.
            DockPanel.SetDock(markButton, Dock.Top);
            panel.Children.Add(markButton);
            panel.Children.Add(new ActionsPane { BaseObject = extension });
            // Run makes this window the main window, so closing it ends the app even if mark
            // windows are still open.
            new Application { ShutdownMode = ShutdownMode.OnMainWindowClose }.Run(new Window { Title = "Incomplete Items", Width = 350, Height = 600, Content = panel });
        }

        /// <summary>
        /// The host's part of marking a selection: Word would mark it up with the item, and the marked text becomes an incomplete item.
        /// </summary>
        private class MarkIncompleteHandler : IMarkIncompleteHandler
        {
            private readonly ObservableCollection<GroupWordsIQ> _items;

            public MarkIncompleteHandler(ObservableCollection<GroupWordsIQ> items)
            {
                _items = items;
            }

            /// <summary>
            /// The item argument is not used; every call appends an item with the same fixed text.
            /// </summary>
            public void MarkIncomplete(IncompleteItem item)
            {
                _items.Add(new GroupWordsIQ { Text = "Selected text" });
            }
        }
    }
}
