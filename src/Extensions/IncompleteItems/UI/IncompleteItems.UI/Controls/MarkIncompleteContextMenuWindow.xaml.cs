using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Symenex.IncompleteItems.UI.Helpers;
using Symenex.Common.WPF.Helpers;
using Symenex.IQ.Build.IncompleteItems.Settings;

namespace Symenex.IncompleteItems.UI.Controls
{
    /// <summary>
    /// Interaction logic for MarkIncompleteContextMenuWindow.xaml
    /// </summary>
    public partial class MarkIncompleteContextMenuWindow : Window
    {
        /// <summary>
        /// The setter is public, so clicks use whichever handler is set at the time of the click.
        /// </summary>
        public IMarkIncompleteHandler MarkIncompleteHandler { get; set; }

        public MarkIncompleteContextMenuWindow(IMarkIncompleteHandler markIncompleteHandler)
        {
            InitializeComponent();
            // The window is placed far off-screen so that only its context menu is visible,
            // anchored to the window on Loaded.
            Left = 0;
            Top = -10000;
            MarkIncompleteHandler = markIncompleteHandler;
        }

        /// <summary>
        /// Whenever this window loads, creates the content menu and place it where it is needed.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A menu declared in XAML is reused; otherwise one is created, so the code below never
            // sees null.
            if (ContextMenu == null)
            {
                ContextMenu = new ContextMenu();
            }
            // Make the context set the placement and open it.
            ContextMenu.PlacementTarget = this;
            // The menu opens before items are added, so it is shown, empty, even when the
            // DataContext holds no settings.
            ContextMenu.IsOpen = true;

            // Get the settings from the data context.
            var incompleteItemSettings = DataContext as IncompleteItemSettings;

            // as long as there are settings
            if (incompleteItemSettings == null)
            {
                // we have nothing to do do here.
                return;
            }

            // and as long as there are settings, create all the items and place them in the menu.
            CreateAndAddMenuItemsToMenu(incompleteItemSettings);
        }

        private void CreateAndAddMenuItemsToMenu(IncompleteItemSettings incompleteItemSettings)
        {
            // For each settings item
            foreach (IncompleteItem incompleteItem in incompleteItemSettings.IncompleteItems)
            {
                // Items not flagged for the menu get no entry and cannot be marked from here.
                if (incompleteItem.ShowOnMenu == false)
                {
                    continue;
                }
                // build a new text block that will represent the menu item.
                var textBlock = new TextBlock()
                {
                    Text = string.Empty,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    FontSize = 12
                };

                // Get the word ml as inlines.
                IEnumerable<Inline> wordMLAsInlines;
                // Without a starting pattern the item is shown by its Marker; with one, it is
                // shown as StartingPattern, a separator run, then EndingPattern.
                if (string.IsNullOrEmpty(incompleteItem.StartingPattern))
                {
                    string markerAsThreeCharactersText;
                    // Repeatable items show the marker tripled, e.g. a bracket marker "[" becomes
                    // "[[[".
                    if (incompleteItem.Repeatable)
                    {
                        // if it's repeatable, create the long marker and convert it to word ml,
                        // immediatley getting the inlines after.
                        markerAsThreeCharactersText = MarkerHelper.GetMarkerWithThreeCharactersAsRuns(incompleteItem.Marker);
                        // Inlines are sized from the text block's FontSize of 12 so the header
                        // text matches.
                        wordMLAsInlines = RunsHelper.GetInlinesFromWordMlRuns(markerAsThreeCharactersText, textBlock.FontSize);
                    }
                    else
                    {
                        // otherwise just convert it to inlines.
                        wordMLAsInlines = RunsHelper.GetInlinesFromWordMlRuns(incompleteItem.Marker, textBlock.FontSize);
                    }
                }
                else
                {
                    // wrap the separator text in a run and place it between the starting and ending patterns.
                    var textGroup = string.Format("<w:t>{0}</w:t>", "   &amp;   ");
                    textGroup = string.Format("<w:r>{0}</w:r>", textGroup);
                    // The separator is written as &amp; because the joined string is parsed as
                    // WordML markup, where a bare & is not well-formed.
                    wordMLAsInlines = RunsHelper.GetInlinesFromWordMlRuns(incompleteItem.StartingPattern + textGroup + incompleteItem.EndingPattern, textBlock.FontSize);
                }

                // Add and parse any WordML makeup in the list To the display.
                foreach (Inline inline in wordMLAsInlines)
                {
                    textBlock.Inlines.Add(inline);
                }

                // And create a menu item out of them.
                var menuItem = new MenuItem()
                {
                    Header = textBlock,
                    Tag = incompleteItem
                };
                // Whenever a menu item is clicked, mark it as incomplete.
                menuItem.Click += menuItem_Click;

                // And add it to the content.
                ContextMenu.Items.Add(menuItem);
            }
        }

        private void menuItem_Click(object sender, RoutedEventArgs e)
        {
            // Get the caller of the menu item click event.
            var menuItem = sender as MenuItem;
            // Only MenuItem senders are handled; anything else is ignored and the window stays
            // open.
            if (menuItem == null)
            {
                return;
            }

            // Tag holds the IncompleteItem set when the menu was built; any other Tag becomes null
            // and null is passed to the handler.
            var incompleteItem = menuItem.Tag as IncompleteItem;
            // Each handled click marks one item, then closes the window.
            MarkIncompleteHandler.MarkIncomplete(incompleteItem);

            // Close this window.
            Close();
        }
    }
}
