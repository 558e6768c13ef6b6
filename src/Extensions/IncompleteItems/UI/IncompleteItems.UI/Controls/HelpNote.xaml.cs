using System.Windows.Controls;

namespace Symenex.IncompleteItems.UI.Controls
{
    /// <summary>
    /// Interaction logic for HelpNote.xaml
    /// </summary>
    public partial class HelpNote : UserControl
    {
        /// <summary>
        /// Layout and bindings live in HelpNote.xaml; this class holds no logic.
        /// </summary>
        public HelpNote()
        {
            InitializeComponent();
        }
    }
}
