using System;
using System.IO;
using Telerik.Windows.Controls.Diagrams;
using NetworkDesignTool.ViewModel;
using System.Xml.Serialization;

namespace NetworkDesignTool.Model
{
    /// <summary>
    /// XML file root 
    /// </summary>
    [XmlRoot("iPOLiSNWDesignTool")]
    public abstract class DiagramFile
    {
        // User Selected Version
        public string FileVersion { get; set; }

        // Saved Time Information
        public DateTime SavedTime { get; set; }

        // Whether page is editable
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Add a page to deserialized diagram object
        /// </summary>
        /// <param name="pageName">diagram page name</param>
        /// <param name="source">diagram serialized source</param>
        public abstract void AddPage(string pageName, DiagramGraphSource source);

        /// <summary>
        /// Serialize diagram file with related format
        /// </summary>
        /// <param name="fileStream">file stream</param>
        /// <returns></returns>
        public abstract bool Save(Stream fileStream);

        /// <summary>
        /// Load and covert diagram file with related format.
        /// </summary>
        /// <param name="mainViewModel"></param>
        /// <returns></returns>
        public abstract bool Load(MainViewModel mainViewModel);
    }
}
