/*
 * A WPF TextBox that selects all its text when it gains keyboard focus or is double-clicked. A
 * first left click on an unfocused box only focuses it, so that click does not move the caret and
 * clear the selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NetworkDesignTool {
    internal class EditTextBox : TextBox {
        public EditTextBox() {
            // Passing true as the last argument makes these handlers run even after another
            // handler has marked the event handled.
            this.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(SelectivelyIgnoreMouseButton), true);
            this.AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            this.AddHandler(MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText), true);
        }

        private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e) {
            // Find the TextBox
            DependencyObject parent = e.OriginalSource as UIElement;
            // A click can start on an inner element of the TextBox template, so the code walks up
            // the visual tree to the enclosing TextBox.
            while (parent != null && !(parent is System.Windows.Controls.TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null) {
                var textBox = (System.Windows.Controls.TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin) {
                    // If the text box is not yet focussed, give it the focus and
                    // stop further processing of this click event.

                    textBox.Focus();
                    // Marking the click handled stops the TextBox from placing the caret, which
                    // would undo the select-all done when focus arrived.
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e) {
            var textBox = e.OriginalSource as System.Windows.Controls.TextBox;
            if (textBox != null)
                textBox.SelectAll();
        }
    }
}
