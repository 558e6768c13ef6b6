/*
 * Presents the saved markup list plus one draft markup being edited, with commands to add the
 * draft and to delete entries. AddCommand is enabled only while the draft is valid, and adding
 * then rejects duplicates. Add and delete both raise a change notification under a property name
 * supplied by the caller, which lets the owning window track unsaved edits. The save,
 * save-and-close and cancel commands come from the caller through the base class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Symenex.IncompleteItems.UI.Properties;
using Symenex.Common.WPF.ICommands;
using Symenex.IQ.Build;

namespace Symenex.IncompleteItems.UI.ViewModels
{
	public class IncompleteItemsSettingsTabViewModel : SettingsTabViewModel
	{
		public override string Title
		{
			get { return Resources.IncompleteItemsTabTitle; }
		}

		#region Properties

		/// <summary>
		/// This is a property name raised as a change signal, not a real property of this class.
		/// </summary>
		private string _confChangedNotifierStr;
		public ObservableCollection<IncompleteItemMarkupViewModel> Markups { get; private set; }

		private IncompleteItemMarkupViewModel _selectedMarkup;
		public IncompleteItemMarkupViewModel SelectedMarkup
		{
			get { return _selectedMarkup; }
			set
			{
				if (_selectedMarkup == value)
					return;
				_selectedMarkup = value;
				OnPropertyChanged("SelectedMarkup");
			}
		}

		/// <summary>
		/// The draft being composed. It is replaced by a fresh instance after each successful add,
		/// so the object now in Markups is no longer the one being edited.
		/// </summary>
		private IncompleteItemMarkupViewModel _markup;
		public IncompleteItemMarkupViewModel Markup
		{
			get { return _markup; }
			private set
			{
				if (_markup == value)
					return;
				_markup = value;
				OnPropertyChanged("Markup");
			}
		}
		
		public ICommand AddCommand { get; set; }

		public ICommand DeleteCommand { get; set; }

		private string _validationString = string.Empty;
		public string ValidationString
		{
			get { return _validationString; }
			set
			{
				if (_validationString != value)
				{
					_validationString = value;
					OnPropertyChanged("ValidationString");
				}
			}
		}

		#endregion

		public IncompleteItemsSettingsTabViewModel(ObservableCollection<IncompleteItemMarkupViewModel> markups, ICommand saveCommand, ICommand saveAndCloseCommand, ICommand cancelCommand, string confChangedNotifierStr)
			: base(saveCommand, saveAndCloseCommand, cancelCommand)
		{
			_confChangedNotifierStr = confChangedNotifierStr;
			Markups = markups;
			Markup = new IncompleteItemMarkupViewModel();
			// CanExecute reads Markup on every query, so it follows the replacement draft after an
			// add.
			AddCommand = new EECommand(() => AddMarkup(), () => Markup.IsValid);
			DeleteCommand = new EECommand<IncompleteItemMarkupViewModel>(x =>
				                                                             {
				                                                             	// There is no confirmation, and the change signal is
				                                                             	// raised even if x was not in the list.
				                                                             	Markups.Remove(x);
				                                                             	OnPropertyChanged(_confChangedNotifierStr);
				                                                             });
		}

		private void AddMarkup()
		{
			if (ValidateMarkup())
			{
				Markups.Add(Markup);
				Markup = new IncompleteItemMarkupViewModel();
				// The signal is raised only after a successful add, so a rejected draft does not
				// count as a change.
				OnPropertyChanged(_confChangedNotifierStr);
			}
		}

		/// <summary>
		/// Checks for adding the same markup twice or two markups with the same name 
		/// </summary>
		private bool ValidateMarkup()
		{
			// Every field except name and Id is compared. A draft that differs from an existing
			// entry only by name therefore fails here with MarkupExistsError before the name check
			// runs.
			if (Markups.Any(x => x.SampleText == Markup.SampleText &&
			                     x.IncompleteFormattingBold == Markup.IncompleteFormattingBold &&
			                     x.IncompleteFormattingItalic == Markup.IncompleteFormattingItalic &&
			                     x.IncompleteFormattingUnderlined == Markup.IncompleteFormattingUnderlined &&
			                     x.IncompleteFormattingForeColor == Markup.IncompleteFormattingForeColor &&
			                     x.IncompleteFormattingHighlightColor == Markup.IncompleteFormattingHighlightColor &&
			                     x.IncompleteFormattingHidden == Markup.IncompleteFormattingHidden &&
			                     x.IncompleteEnclosingBrackets == Markup.IncompleteEnclosingBrackets &&
			                     x.IncompleteEnclosingQuotes == Markup.IncompleteEnclosingQuotes))
			{
				ValidationString = Resources.MarkupExistsError;
				return false;
			}

			// String == is an ordinal, case-sensitive comparison, so "TBD" and "tbd" count as
			// different names.
			if (Markups.Any(x => x.MarkupName == Markup.MarkupName))
			{
				ValidationString = Resources.NameExistsError;
				return false;
			}
			// Clearing the message on success removes any error left from an earlier attempt.
			ValidationString = string.Empty;
			return true;
		}
	}
}
