/*
 * Code-behind for the markup preview control; it only loads its XAML content and adds no logic.
 */
namespace Symenex.IncompleteItems.UI.Controls
{
    /// <summary>
    /// Interaction logic for IncompleteItemMarkupPreviewControl.xaml
    /// </summary>
    public partial class IncompleteItemMarkupPreviewControl
    {
        public IncompleteItemMarkupPreviewControl()
        {
            InitializeComponent();
        }
    }
}
