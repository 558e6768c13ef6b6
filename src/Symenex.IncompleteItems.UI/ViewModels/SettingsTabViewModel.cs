/*
 * Base class for settings tabs. Each tab supplies its own title and exposes the window's shared
 * save, save-and-close and cancel commands, which are fixed at construction.
 */
using System.Windows.Input;
using Symenex.Common.WPF.ViewModels;

namespace Symenex.IncompleteItems.UI.ViewModels
{
	public abstract class SettingsTabViewModel : ViewModelBase
	{
		public abstract string Title { get; }

		protected SettingsTabViewModel(ICommand saveCommand, ICommand saveAndCloseCommand, ICommand cancelCommand)
		{
			SaveCommand = saveCommand;
			CancelCommand = cancelCommand;
			SaveAndCloseCommand = saveAndCloseCommand;
		}

		public ICommand SaveCommand { get; private set; }

		public ICommand CancelCommand { get; private set; }

		public ICommand SaveAndCloseCommand { get; private set; }
	}
}
