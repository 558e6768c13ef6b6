/*
 * Drives the incomplete-items settings window for a Word document. Setting Document builds the
 * whole window: it loads TermDefinitionStorage, maps each stored IncompleteItem row into a markup
 * view model inside a single tab, restores the selected markup and starts watching for change
 * signals. Save rewrites all rows from the tab's markups, flags the selected one, saves and shows
 * a success dialog. Cancel asks for confirmation only when the tab has signalled an add or delete.
 * ShowDialog returns true whatever the user does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using Symenex.IncompleteItems.UI.Properties;
using Symenex.Common.WPF.Dialogs;
using Symenex.Common.WPF.Enums;
using Symenex.Common.WPF.ICommands;
using Symenex.Common.WPF.ViewModels;
using Symenex.IQ.Build;
using Symenex.SettingsWindow;

namespace Symenex.IncompleteItems.UI.ViewModels
{
	public class IncompleteItemsSettingsWindowViewModel : WindowViewModel, ISettingsWindow
	{
		/// <summary>
		/// The tab raises this name on add and delete, and the window's handler sets _isChanged
		/// when it sees it.
		/// </summary>
		private const string ChangesNotifier = "IncompleteItemsConfChanged";

		#region Properties

		private Document _document;

		public ICollection<SettingsTabViewModel> Tabs { get; set; }

		private bool _isChanged;
		private SettingsTabViewModel _selectedTab;
		private TermDefinitionStorage _termDefinitionsDataSet;

		public SettingsTabViewModel SelectedTab
		{
			get { return _selectedTab; }
			set
			{
				if (Equals(value, _selectedTab)) return;
				_selectedTab = value;
				OnPropertyChanged("SelectedTab");
			}
		}

		public event EventHandler SettingsSaved;

		/// <summary>
		/// This property is write-only. Assigning it is the only thing that calls Initialize, so
		/// Tabs stays null until a document is set.
		/// </summary>
		public object Document
		{
			set
			{
				_document = (Document) value;
				Initialize();
			}
		}

		#endregion

		public bool? ShowDialog()
		{
			DialogService.Instance.ShowDialog(this);
			// Returns true unconditionally, so callers cannot tell a save from a cancel through
			// this value.
			return true;
		}

		private void Initialize()
		{
			var saveCommand = new EECommand(Save);
			var saveAndCloseCommand = new EECommand(SaveAndClose);
			var cancelCommand = new EECommand(Cancel);
			

			// Storage is reloaded from disk on every Document assignment, which replaces the
			// previous in-memory data set.
			_termDefinitionsDataSet = TermDefinitionStorage.LoadFromDisk();

			// Colours are stored as enum names and matched back by name. An unknown or empty name
			// falls to FirstOrDefault's default, the zero value of WordColors, so a stored "Foo"
			// loads as that value instead of failing.
			Tabs = new List<SettingsTabViewModel>
			       	{
			       		new IncompleteItemsSettingsTabViewModel(
			       			new System.Collections.ObjectModel.ObservableCollection<IncompleteItemMarkupViewModel>(
			       				_termDefinitionsDataSet.IncompleteItem.Select(x => new IncompleteItemMarkupViewModel
			       				                                                   	{
			       				                                                   		MarkupName = x.Name,
			       				                                                   		Id = x.ID,
			       				                                                   		SampleText = x.Text,
			       				                                                   		IncompleteFormattingBold = x.Bold,
			       				                                                   		IncompleteFormattingItalic = x.Italic,
			       				                                                   		IncompleteFormattingHidden = x.Hidden,
			       				                                                   		IncompleteFormattingUnderlined = x.Underlined,
			       				                                                   		IncompleteEnclosingBrackets = x.EnclosingBrackets,
			       				                                                   		IncompleteEnclosingQuotes = x.EnclosingQuotes,
			       				                                                   		IncompleteFormattingForeColor =
			       				                                                   			Enum.GetValues(typeof (WordColors))
			       				                                                   				.Cast<WordColors>().FirstOrDefault(val =>
			       				                                                   				                                   Enum.
			       				                                                   				                                   	GetName(
			       				                                                   				                                   		typeof (
			       				                                                   				                                   			WordColors),
			       				                                                   				                                   		val) ==
			       				                                                   				                                   x.FontColor),
			       				                                                   		IncompleteFormattingHighlightColor =
			       				                                                   			Enum.GetValues(typeof (WordColors))
			       				                                                   				.Cast<WordColors>().FirstOrDefault(val =>
			       				                                                   				                                   Enum.
			       				                                                   				                                   	GetName(
			       				                                                   				                                   		typeof (
			       				                                                   				                                   			WordColors),
			       				                                                   				                                   		val) ==
			       				                                                   				                                   x.HighlightColor)
			       				                                                   	}
			       				                           )), saveCommand, saveAndCloseCommand, cancelCommand, ChangesNotifier)
			       	};
			// Tabs holds exactly one tab, so First returns the markup tab that Save also reads.
			var tab = (IncompleteItemsSettingsTabViewModel) Tabs.First();
			// Only the first row flagged Selected is used. If no row is flagged, SelectedMarkup
			// stays null.
			var selectedItem = _termDefinitionsDataSet.IncompleteItem.FirstOrDefault(x => x.Selected);
			if (selectedItem != null)
				tab.SelectedMarkup = tab.Markups.FirstOrDefault(x => x.Id == selectedItem.ID);
		

				// This runs unconditionally; the if above governs only the preceding statement.
				SelectedTab = Tabs.First();
			_isChanged = false;

			foreach (var tabViewModel in Tabs)
			{
				// Handlers are attached after the tab is filled, so loading never sets _isChanged.
				// Any property change other than ChangesNotifier, such as a new SelectedMarkup, is
				// ignored.
				tabViewModel.PropertyChanged += (sender, e) =>
				                       	{
				                       		if (e.PropertyName == ChangesNotifier)
				                       		{
				                       			_isChanged = true;
				                       		}
				                       	};
			}
		}

		private void Save()
		{
			// All rows are cleared first, so the stored set ends up exactly matching the tab's
			// list in its order, and deleted markups disappear.
			_termDefinitionsDataSet.IncompleteItem.Clear();
			var tab = (IncompleteItemsSettingsTabViewModel) Tabs.First();
			foreach (var markup in tab.Markups)
			{
				// Colours are written back as enum names, the reverse of the mapping used when
				// loading.
				var incompleteItemRow = _termDefinitionsDataSet.IncompleteItem.AddIncompleteItemRow(markup.Id, markup.MarkupName, markup.SampleText,
				                                                                    markup.IncompleteFormattingBold,
				                                                                    markup.IncompleteFormattingItalic,
				                                                                    markup.IncompleteFormattingUnderlined,
				                                                                    Enum.GetName(
				                                                                    	typeof (WordColors),
				                                                                    	markup.IncompleteFormattingForeColor),
				                                                                    Enum.GetName(
				                                                                    	typeof (WordColors),
				                                                                    	markup.IncompleteFormattingHighlightColor),
				                                                                    markup.IncompleteFormattingHidden,
				                                                                    markup.IncompleteEnclosingBrackets,
				                                                                    markup.IncompleteEnclosingQuotes, false,
				                                                                    string.Empty);
				// This is a reference comparison with the tab's SelectedMarkup. A null selection
				// flags no row.
				incompleteItemRow.Selected = markup == tab.SelectedMarkup;
			}
			_termDefinitionsDataSet.Save();
			ShowSuccessDialog();
		}

		private void SaveAndClose()
		{
			// Close is requested before saving, so the save and the success dialog follow the
			// close request.
			RequestClose();
			Save();
		}

		private void Cancel()
		{
			if (ShowCancelDialog())
				RequestClose();
		}

		private static void ShowSuccessDialog()
		{
			DialogService.Instance.ShowDialog(new StatusWindowViewModel(default(Icon), Resources.SuccessMessage, Resources.SuccessTitle,
			                                                            Resources.SuccessCloseButtonText,
			                                                            0, 0));
		}

		private bool ShowCancelDialog()
		{
			// With no recorded add or delete, cancel closes at once without asking.
			if (!_isChanged)
				return true;
			var viewModel = new ConfirmSettingsCancelViewModel();
			DialogService.Instance.ShowDialog(viewModel);

			// The confirmation dialog's answer decides whether Cancel closes the window.
			return viewModel.ProceedConfirm;
		}

		public void NotifySettingsSaved()
		{
			// The handler is copied to a local first, so an unsubscribe between the null check and
			// the call cannot cause a null invocation.
			var handler = SettingsSaved;
			if (handler != null) handler(this, new EventArgs());
		}
	}
}
