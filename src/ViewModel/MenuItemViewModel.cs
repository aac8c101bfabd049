using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Controls;
using System;
using System.Windows.Media.Imaging;
using System.Windows;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    public class MenuItemViewModel : ViewModelBase
    {
        public MenuItemViewModel()
        {
            // SubItems starts empty rather than null. Replacing it later raises no notification,
            // so bound menus keep the old collection.
            SubItems = new ObservableCollection<MenuItemViewModel>();
        }

        public bool IsCheckable { get; set; } // This property defines whether a button is checkable
        private bool isChecked;
        public bool IsChecked // Used for checkable buttons. Defines the Checked state of the button
        {
            get { return isChecked; }
            set
            {
                if (value != isChecked)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        public string Text { get; set; } // This property defines text for the button
        public string IconUrl { get; set; } // This property defines the url to the icon for the button
        public bool IsSeparator { get; set; } // This property defines whether the button is a separator
        public bool StaysOpenOnClick { get; set; } // This property defines whether a Menu stays open or closes after clicking on the button
        public ICommand Command { get; set; } // This is the Command property of the button that will be executed on Click
        public string CommandParameter { get; set; } // This is the parameter that will be passed to the execution of the Command of the button
        // If the IconUrl is empty/null there is no Image
        public Image Icon
        {
            get
            {
                if (string.IsNullOrEmpty(IconUrl))
                {
                    return null;
                }
                // Each read builds a new Image from a relative URI, so IconUrl must be a relative
                // path, and no two bindings share one element.
                return new Image { Source = new BitmapImage(new Uri(IconUrl, UriKind.Relative)) };
            }
        }
        public ObservableCollection<MenuItemViewModel> SubItems { get; set; } // The collection that represents all the subitems of the Menu


        /// <summary>
        /// Items start enabled. Only IsEnabled and IsChecked notify on change; Text, IconUrl and
        /// the other auto-properties must be set before binding.
        /// </summary>
        private bool isEnabled = true;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (value != isEnabled)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

    }
}
