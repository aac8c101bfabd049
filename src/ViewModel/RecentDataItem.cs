/*
 * Holds one recent-file entry with its display header, full path and the icon paths for a file or
 * a folder.
 */
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class RecentDataItem : ViewModelBase
    {
        /// <summary>
        /// Header and FullPath are plain auto-properties that raise no change notification when
        /// set.
        /// </summary>
        public string Header { get; set; }
        public string FullPath { get; set; }

        public RecentDataItem(string header, string fullPath)
        {
            Header = header;
            FullPath = fullPath;
        }

        /// <summary>
        /// Pack-style component paths into the application's image resources, shared by every
        /// instance through static fields.
        /// </summary>
        private static string fileImage = "/NetworkDesignTool;component/View/Images/backstage/sndt.png";
        private static string directoryImage = "/NetworkDesignTool;component/View/Images/backstage/folder.png";

        public string FileImage
        {
            get { return fileImage; }
        }

        public string DirectoryImage
        {
            get { return directoryImage; }
        }
    }
}
