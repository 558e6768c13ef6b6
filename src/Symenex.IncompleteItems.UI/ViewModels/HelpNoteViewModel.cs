/*
 * Backs a help panel that can be dismissed and whose visibility is stored in TermDefinitionStorage
 * under the ShowHelpPanel key. The constructor loads storage and reads the flag, which defaults to
 * visible. The HideControl command hides the panel and writes the flag back.
 */
using System.Windows.Input;
using Symenex.Common.WPF.ICommands;
using Symenex.Common.WPF.ViewModels;
using Symenex.IQ.Build;

namespace Symenex.IncompleteItems.UI.ViewModels
{
	public class HelpNoteViewModel : ViewModelBase
	{
		private const string ParameterName = "ShowHelpPanel";

		#region Field

		private bool _showControl;

		private readonly TermDefinitionStorage _termDefinitionStorage;
		#endregion

		#region Constructor

		public HelpNoteViewModel()
		{
			_termDefinitionStorage = TermDefinitionStorage.LoadFromDisk();
			// The default "True" applies when the key is absent, and bool.Parse throws
			// FormatException if the stored text is not a boolean string.
			_showControl = bool.Parse(_termDefinitionStorage.GetProperty(ParameterName, true.ToString()));
			HideControl = new EECommand(Hide);
		}

		#endregion

		public ICommand HideControl { get; set; }
		
		public bool ShowControl
		{
			get { return _showControl; }
			set
			{
				_showControl = value;
				OnPropertyChanged("ShowControl");
			}
		}

		private void Hide()
		{
			ShowControl = false;
            // The stored "False" is what the constructor reads back, so a later instance built
            // from disk starts hidden.
            _termDefinitionStorage.SetProperty(ParameterName, false.ToString());
            _termDefinitionStorage.Save();
		}

	}
}
