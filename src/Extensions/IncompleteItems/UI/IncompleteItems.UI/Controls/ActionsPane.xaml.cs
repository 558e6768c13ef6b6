/*
 * Code-behind for the actions pane; once the control has loaded, it points DataContext at an
 * ActionsPaneViewModel that reaches the host through an ExtensionWordCommunicator built from
 * BaseObject.
 */
using System.Windows;
using Symenex.IncompleteItems.UI.APICommunication;
using Symenex.IncompleteItems.UI.ViewModels;
using Symenex.IQ.Extensions.Wpf;

namespace Symenex.IncompleteItems.UI.Controls
{
    /// <summary>
    /// Interaction logic for ActionsPane.xaml
    /// </summary>
    public partial class ActionsPane : BaseControl
    {
        public ActionsPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the view model.
        /// </summary>
        private void InitializeViewModel()
        {
            DataContext = new ActionsPaneViewModel(new ExtensionWordCommunicator(this.BaseObject));
        }

        /// <summary>
        /// Each Loaded event replaces the DataContext with a new view model and communicator.
        /// </summary>
        private void BaseControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeViewModel();
        }
    }
}
