using System;
using System.Linq;
using Symenex.Common.WPF.Enums;
using Symenex.Common.WPF.ViewModels;
using Symenex.IncompleteItems.UI.Properties;
using Symenex.IncompleteItems.UI.ViewModels;
using Symenex.IQ.Build;
using Xunit;

namespace Symenex.IncompleteItems.UI.Tests
{
    public class SettingsTests : TestHost
    {
        /// <summary>
        /// Stores two markups, the first one selected.
        /// </summary>
        internal static (IncompleteItemRow Selected, IncompleteItemRow Other) StoreTwoMarkups()
        {
            var storage = TermDefinitionStorage.LoadFromDisk();
            var selected = storage.IncompleteItem.AddIncompleteItemRow(Guid.NewGuid(), "To do", "TBD", true, false, true, "Red", "Yellow",
                                                                       false, "[]", "\"\"", true, string.Empty);
            var other = storage.IncompleteItem.AddIncompleteItemRow(Guid.NewGuid(), "Blank", "______", false, true, false, "NA", "NoHighlight",
                                                                    true, string.Empty, string.Empty, false, string.Empty);
            // Saved before the settings open, because the settings load their rows from the stored
            // definitions.
            storage.Save();
            return (selected, other);
        }

        [Fact]
        public void AddsOnlyValidNewMarkupsAndDeletes()
        {
            OpenSettings(out var tab);
            tab.Markup.SampleText = "TBD";
            // Sample text alone is not enough to add a markup.
            Assert.False(tab.AddCommand.CanExecute(null));
            FillMarkup(tab, "To do", "");
            // A name with empty sample text is not enough either. Both are needed.
            Assert.False(tab.AddCommand.CanExecute(null));
            tab.Markup.SampleText = "TBD";
            Assert.True(tab.AddCommand.CanExecute(null));
            tab.AddCommand.Execute(null);
            var added = Assert.Single(tab.Markups);
            // The added markup is a separate object from the editor's, so later edits in the
            // editor leave it unchanged.
            Assert.NotSame(added, tab.Markup);

            FillMarkup(tab, "Another name", "TBD");
            tab.AddCommand.Execute(null);
            // The same sample text under a new name is refused.
            Assert.Equal(Resources.MarkupExistsError, tab.ValidationString);

            FillMarkup(tab, "To do", "???");
            tab.AddCommand.Execute(null);
            // The same name with new text is refused with its own message.
            Assert.Equal(Resources.NameExistsError, tab.ValidationString);
            // Neither refused markup was added.
            Assert.Single(tab.Markups);

            tab.DeleteCommand.Execute(added);
            Assert.Empty(tab.Markups);
        }

        [Fact]
        public void SavesTheMarkupsAndTheSelectedOneThenSaveAndCloseAlsoCloses()
        {
            var settings = OpenSettings(out var tab);
            var closed = 0;
            settings.CloseRequested += (sender, e) => closed++;
            FillMarkup(tab, "To do", "TBD");
            // Set after FillMarkup so the colour is part of the added markup.
            tab.Markup.IncompleteFormattingForeColor = WordColors.Red;
            tab.AddCommand.Execute(null);
            FillMarkup(tab, "Blank", "______");
            tab.AddCommand.Execute(null);
            // The selection decides which stored row gets Selected; only that row gets it.
            tab.SelectedMarkup = tab.Markups[1];

            tab.SaveCommand.Execute(null);

            var rows = TermDefinitionStorage.LoadFromDisk().IncompleteItem;
            // Rows are stored in the order they were added.
            Assert.Equal(new[] { "To do", "Blank" }, rows.Select(x => x.Name));
            // The colour is stored by its enum name.
            Assert.Equal("Red", rows[0].FontColor);
            Assert.Equal(new[] { false, true }, rows.Select(x => x.Selected));
            Assert.IsType<StatusWindowViewModel>(Assert.Single(Dialogs.Shown));
            // Save shows one status message and leaves the window open.
            Assert.Equal(0, closed);

            tab.SaveAndCloseCommand.Execute(null);
            Assert.Equal(1, closed);
            // Save and close shows a second status message and closes exactly once.
            Assert.Equal(2, Dialogs.Shown.Count);
        }

        [Fact]
        public void CancelAsksOnlyAfterAChangeAndClosesOnlyOnYes()
        {
            var settings = OpenSettings(out var tab);
            var closed = 0;
            settings.CloseRequested += (sender, e) => closed++;
            tab.CancelCommand.Execute(null);
            Assert.Equal(1, closed);
            // With no change, cancel closes without asking.
            Assert.Empty(Dialogs.Shown);

            FillMarkup(tab, "To do", "TBD");
            tab.AddCommand.Execute(null);
            // Answering No keeps the window open.
            Dialogs.ConfirmAnswer = false;
            tab.CancelCommand.Execute(null);
            Assert.IsType<ConfirmSettingsCancelViewModel>(Assert.Single(Dialogs.Shown));
            Assert.Equal(1, closed);

            Dialogs.ConfirmAnswer = true;
            tab.CancelCommand.Execute(null);
            Assert.Equal(2, closed);
        }

        [Fact]
        public void LoadsTheStoredMarkupsWithTheirFormattingColoursAndTheSelectedOne()
        {
            var (stored, other) = StoreTwoMarkups();

            OpenSettings(out var tab);

            var markup = tab.SelectedMarkup;
            Assert.Equal(stored.ID, markup.Id);
            // Brackets and quotes come back as their stored characters, "[]" and "\"\"".
            Assert.Equal(("To do", "TBD", "[]", "\"\""), (markup.MarkupName, markup.SampleText, markup.IncompleteEnclosingBrackets, markup.IncompleteEnclosingQuotes));
            Assert.True(markup.IncompleteFormattingBold && markup.IncompleteFormattingUnderlined && !markup.IncompleteFormattingItalic);
            Assert.Equal((WordColors.Red, WordColors.Yellow), (markup.IncompleteFormattingForeColor, markup.IncompleteFormattingHighlightColor));
            var second = tab.Markups.Single(x => x.Id == other.ID);
            // NA and NoHighlight load as themselves, not as a plain colour.
            Assert.Equal((WordColors.NA, WordColors.NoHighlight), (second.IncompleteFormattingForeColor, second.IncompleteFormattingHighlightColor));
            Assert.True(second.IncompleteFormattingHidden && second.IncompleteFormattingItalic);
        }

        [Fact]
        public void MarkupEditorPutsBracketsAndQuotesAroundThePreview()
        {
            var markup = new IncompleteItemMarkupViewModel();
            // An empty markup previews the placeholder "Sample Text" with nothing around it.
            Assert.Equal(("", "Sample Text", ""), (markup.SampleTextPreviewPrefix, markup.SampleTextPreview, markup.SampleTextPreviewPostfix));

            markup.IncompleteEnclosingBracketSquare = true;
            markup.IncompleteQuotesCurly = true;
            markup.SampleText = "TBD";
            // The brackets sit outside the quotes: "[“" + "TBD" + "”]".
            Assert.Equal(("[“", "TBD", "”]"), (markup.SampleTextPreviewPrefix, markup.SampleTextPreview, markup.SampleTextPreviewPostfix));

            markup.IncompleteEnclosingBracketCurly = true;
            // The bracket choices exclude each other, so choosing curly clears square.
            Assert.False(markup.IncompleteEnclosingBracketSquare);
            markup.IncompleteQuotesCurly = false;
            // Turning the quotes off leaves the brackets in place.
            Assert.Equal(("{", "}"), (markup.SampleTextPreviewPrefix, markup.SampleTextPreviewPostfix));
        }

        [Fact]
        public void MarkupEditorColourIndexesFollowTheirOwnColourLists()
        {
            var lists = new EnumLists();
            var markup = new IncompleteItemMarkupViewModel();

            // Index 0 means a different colour in each list. The font list leaves out NoHighlight,
            // so 0 is NA; the highlight list leaves out NA, so 0 is NoHighlight.
            markup.SelectedFontColorIndex = 0;
            markup.SelectedHighlightColorIndex = 0;
            Assert.Equal((WordColors.NA, WordColors.NoHighlight), (markup.IncompleteFormattingForeColor, markup.IncompleteFormattingHighlightColor));
            Assert.Equal((0, 0), (markup.SelectedFontColorIndex, markup.SelectedHighlightColorIndex));

            markup.IncompleteFormattingForeColor = WordColors.Red;
            // Setting the colour moves the index with it. Red is 8 in the enum but 7 in the font
            // list, because NoHighlight is left out of that list.
            Assert.Equal(lists.WordColors_MinusNoHighlight.ToList().IndexOf(WordColors.Red), markup.SelectedFontColorIndex);
        }
    }
}
