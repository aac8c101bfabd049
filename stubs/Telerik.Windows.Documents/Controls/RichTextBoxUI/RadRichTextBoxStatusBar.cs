// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RichTextBoxUI.RadRichTextBoxStatusBar.
namespace Telerik.Windows.Controls.RichTextBoxUI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// A zoom slider for the associated RadRichTextBox.
    /// </summary>
    public class RadRichTextBoxStatusBar : Slider
    {
        private RadRichTextBox associatedRichTextBox;

        public RadRichTextBoxStatusBar()
        {
            this.Width = 150;
            this.VerticalAlignment = VerticalAlignment.Center;
            this.ToolTip = "Zoom";
        }

        public RadRichTextBox AssociatedRichTextBox
        {
            get
            {
                return this.associatedRichTextBox;
            }

            set
            {
                this.associatedRichTextBox = value;
                this.Minimum = value.MinZoom;
                this.Maximum = value.MaxZoom;
                // Zoom, MinZoom and MaxZoom are FlowDocumentReader's; only Zoom is bound, and the
                // range is copied once.
                this.SetBinding(ValueProperty, new Binding("Zoom") { Source = value, Mode = BindingMode.TwoWay });
            }
        }
    }
}
