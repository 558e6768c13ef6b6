using Symenex.Common.WPF.Dialogs;

namespace Symenex.IncompleteItems.UI.Controls
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : WindowBase
    {
        /// <summary>
        /// Opened for IncompleteItemsSettingsWindowViewModel through the mapping in DialogRegister.
        /// </summary>
        public SettingsWindow()
        {
            InitializeComponent();
        }
    }
}
