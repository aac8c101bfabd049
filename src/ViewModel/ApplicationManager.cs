using System;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// The opened project file and the application state.
    /// </summary>
    public static class ApplicationManager
    {
        private static ApplicationState applicationState;

        public static event EventHandler ApplicationStateChanged;

        public static string OpenedFilePath { get; set; }

        public static string OpenedFileName { get; set; }

        /// <summary>
        /// Every assignment raises ApplicationStateChanged, also one with the current state: New,
        /// Open and Save set the file name first and the state last, and the handler takes the
        /// window title from OpenedFileName.
        /// </summary>
        public static ApplicationState ApplicationState
        {
            get
            {
                return applicationState;
            }
            set
            {
                applicationState = value;
                if (ApplicationStateChanged != null)
                {
                    ApplicationStateChanged(null, EventArgs.Empty);
                }
            }
        }
    }
}
