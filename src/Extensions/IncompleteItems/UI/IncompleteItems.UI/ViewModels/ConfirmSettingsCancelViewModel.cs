/*
 * Drives the yes/no confirmation shown when the settings dialog is cancelled: the title, message
 * and button labels come from resources, and each command records the choice in ProceedConfirm
 * before asking the window to close.
 */
using Symenex.Common.WPF.ViewModels;
using Symenex.Common.WPF.ICommands;
using Symenex.IncompleteItems.UI.Properties;

namespace Symenex.IncompleteItems.UI.ViewModels
{
    public class ConfirmSettingsCancelViewModel : WindowViewModel, IConfirmWindowViewModel
    {
        public string Title { get { return Resources.SettingsDialogConfirmCancelTitle; } }
        public string Message { get { return Resources.SettingsDialogConfirmCancelMessage; } }
        public string YesText { get { return Resources.SettingsConfirmationDialogYesButton; } }
        public string NoText { get { return Resources.SettingsConfirmationDialogNoButton; } }

        /// <summary>
        /// Stays false unless Yes was chosen, so a window closed without either command reads as
        /// "do not proceed".
        /// </summary>
        public bool ProceedConfirm { get; private set; }

        public EECommand YesCommand { get; private set; }
        public EECommand NoCommand { get; private set; }
        public ConfirmSettingsCancelViewModel()
        {
            YesCommand = new EECommand(Yes);
            NoCommand = new EECommand(No);
        }

        private void Yes()
        {
            ProceedConfirm = true;
            RequestClose();
        }
        private void No()
        {
            ProceedConfirm = false;
            RequestClose();
        }
    }
}
