using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// The ribbon's text box settings: size, bold and colour. New text nodes take them
    /// (DiagramGraphSource.CreateNode); a null SelectedFontSize keeps the node's own size.
    /// </summary>
    public class FontGroupViewModel : ButtonViewModel
    {
        /// <summary>
        /// The main view model reads the settings through its FontGroup property, so it is not
        /// kept here.
        /// </summary>
        public FontGroupViewModel(MainViewModel mainViewModel)
        {
            this.FontSizes = new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 }.Select(n => new FontItem(n)).ToList();
        }

        public List<FontItem> FontSizes { get; private set; }

        public FontItem SelectedFontSize { get; set; }

        public string BoldImage { get; set; }

        public bool BoldChecked { get; set; }

        public Color SuspectColor { get; set; }
    }
}
