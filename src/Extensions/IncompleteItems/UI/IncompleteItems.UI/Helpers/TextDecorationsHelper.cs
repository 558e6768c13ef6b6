using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Symenex.IncompleteItems.UI.Helpers
{
    public static class TextDecorationsHelper
    {
        private static readonly TextDecoration HiddenDecoration;
        private static readonly TextDecoration UnderlineDecoration;

        /// <summary>
        /// Static constructor for the dependency properties.
        /// </summary>
        static TextDecorationsHelper()
        {
            // Both properties default to false, so a text block has no decoration until its
            // property is set to true.
            UnderlineProperty = DependencyProperty.RegisterAttached(
                "Underline", typeof(bool),
                typeof(TextDecorationsHelper),
                new PropertyMetadata(false, UnderlinePropertyChangedCallback));


            HiddenProperty = DependencyProperty.RegisterAttached(
                "Hidden", typeof(bool),
                typeof(TextDecorationsHelper),
                new PropertyMetadata(false, HiddenPropertyChangedCallback));

            Pen underlinePen = new Pen(new SolidColorBrush(Colors.Brown), 1.4);
            // These are single shared instances; Remove has to receive the same instance that Add
            // inserted, so both callbacks use these fields.
            UnderlineDecoration = new TextDecoration(TextDecorationLocation.Underline, underlinePen, 0, TextDecorationUnit.FontRecommended, TextDecorationUnit.FontRecommended);

            // Dash array {0, 2} with round caps draws dots: dashes of zero length, spaced 2 pen
            // widths (2 × 1.4 = 2.8) apart, each capped to a 1.4-wide dot.
            Pen hiddenPen = new Pen(new SolidColorBrush(Colors.Black), 1.4) { DashStyle = new DashStyle(new[] { 0.0, 2 }, 0.5), DashCap = PenLineCap.Round };
            // Offset 1.1 puts the dotted line lower than the plain underline, whose offset is 0.
            HiddenDecoration = new TextDecoration(TextDecorationLocation.Underline, hiddenPen, 1.1, TextDecorationUnit.FontRecommended, TextDecorationUnit.FontRecommended);
        }

        /// <summary>
        /// callback dependency property for adding and removing the underline decoration.
        /// </summary>
        private static void UnderlinePropertyChangedCallback(DependencyObject dependencyObject,
                                                              DependencyPropertyChangedEventArgs e)
        {
            // this is always attached to a text block so we can just cast to one.
            var textBlock = (TextBlock)dependencyObject;
            // get the new value, and add or remove the underline.
            var value = (bool)e.NewValue;
            // The owner must be a TextBlock or the cast above throws; the callback fires only when
            // the value changes, so the same decoration is never added twice.
            if (value == true)
            {
                textBlock.TextDecorations.Add(UnderlineDecoration);
            }
            else
            {
                textBlock.TextDecorations.Remove(UnderlineDecoration);
            }
        }

        /// <summary>
        /// Dependency property property setter for underlining.
        /// </summary>
        public static void SetUnderline(UIElement element, bool value)
        {
            // SetValue triggers the change callback only when the new value differs from the
            // current one.
            element.SetValue(UnderlineProperty, value);
        }
        /// <summary>
        /// Dependency property getter for underlining.
        /// </summary>
        public static bool GetUnderline(UIElement element)
        {
            return (bool)element.GetValue(UnderlineProperty);
        }

        /// <summary>
        /// Assigned in the static constructor; readonly, so it cannot be replaced afterwards.
        /// </summary>
        public static readonly DependencyProperty UnderlineProperty;

        /// <summary>
        /// callback dependency property for adding and removing the hidden decoration.
        /// </summary>
        private static void HiddenPropertyChangedCallback(DependencyObject dependencyObject,
                                                            DependencyPropertyChangedEventArgs e)
        {
            // this is always attached to a text block so we can just cast to one.
            var textBlock = (TextBlock)dependencyObject;
            // get the new value, and add or remove the hidden decoration.
            var value = (bool)e.NewValue;
            // Same rules as the underline: the owner must be a TextBlock, and add and remove pair
            // on the shared HiddenDecoration instance.
            if (value == true)
            {
                textBlock.TextDecorations.Add(HiddenDecoration);
            }
            else
            {
                textBlock.TextDecorations.Remove(HiddenDecoration);
            }
        }
        /// <summary>
        /// Dependency property property setter for hidden text.
        /// </summary>
        public static void SetHidden(UIElement element, bool value)
        {
            element.SetValue(HiddenProperty, value);
        }
        /// <summary>
        /// Dependency property getter for hidden text.
        /// </summary>
        public static bool GetHidden(UIElement element)
        {
            return (bool)element.GetValue(HiddenProperty);
        }

        public static readonly DependencyProperty HiddenProperty;
    }
}
