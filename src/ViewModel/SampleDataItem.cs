/*
 * Describes one bundled sample project, whose project and preview image files are found by name
 * under Model\Examples in the application base directory.
 */
using System;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class SampleDataItem : ViewModelBase
    {
        private const string dir = @"Model\Examples\";

        public string Name { get; set; }
        public string Header { get; set; }
        public string Description { get; set; }
        public string BgColor { get; set; }

        public string FilePath { get; set; }

        public string ImagePath { get; set; }

        public SampleDataItem(string name, string header)
        {
            Name = name;
            Header = header;
            // Both paths are built by plain concatenation; for example, the name "Office" gives
            // BaseDirectory + "Model\Examples\Office.sndt", and the image path uses ".png"
            // instead. Description and BgColor stay null until a caller sets them.
            FilePath = AppDomain.CurrentDomain.BaseDirectory + dir + name + ".sndt";
            ImagePath = AppDomain.CurrentDomain.BaseDirectory + dir + name + ".png";
        }
    }
}
