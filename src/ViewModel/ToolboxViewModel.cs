using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using NetworkDesignTool.DataAccess;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// The toolbox of one device type: Items holds an item for every device of the repository. Its
    /// filter box is given the list of those items that its checked filters let through, kept up to
    /// date as the checkboxes change.
    /// </summary>
    public class ToolboxViewModel : ViewModelBase
    {
        /// <summary>
        /// Filter names whose catalogue property is not the name without its spaces and signs.
        /// </summary>
        private static readonly Dictionary<string, string> FilterProperties = new Dictionary<string, string>
        {
            { "3rd Party Protocol Support", "thirdPartyProtocolSupport" },
            { "3rd-party Camera Control", "ThirdPartyCameraControl" },
            { "Analog Video Output (For Installation)", "AnalogVideoOutput" },
            { "Built-in DVD Writer (for easy backup)", "BuiltInDvdWriter" },
            { "Local Storage(SD memory slot)", "LocalStorage" },
            { "Max. Recording Rate @ 4CIF", "MaxRecordingRate" },
            { "Number of Video Input", "StrMaxVideoChannelNum" },
            { "Optional ATM/POS Integration", "OptionalATMIntegration" },
            { "Port Number", "PortNum" },
            { "Software Development Kit (SDK) Support", "SDKSupport" },
        };

        private readonly ObservableCollection<ToolboxItemViewModel> listedItems = new ObservableCollection<ToolboxItemViewModel>();
        private readonly List<FilterSubCategoryViewModel> filters;

        public ToolboxViewModel(DevicePropertyBaseRepository repository, string header, DelegateCommand itemCommand, DeviceRepository db, FilterToolboxViewModel filterBox)
        {
            this.Header = header;
            this.filters = filterBox.FilterCategories.SelectMany(c => c.FilterSubCategories).ToList();
            this.Items = new ObservableCollection<ToolboxItemViewModel>();

            foreach (DevicePropertyBase device in repository.DevicePropertyBaseList)
            {
                this.Items.Add(new ToolboxItemViewModel(device)
                {
                    Command = itemCommand,
                    ProductInfo = db.GetInfo(device.DeviceName),
                    Image = "../../View/Images/toolbox/" + device.DeviceType + "/" + device.DeviceName + ".png",
                });
            }

            // Checking "All" raises IsChecked for each of its siblings, so the list follows every
            // checkbox.
            foreach (FilterItemViewModel filterItem in this.filters.SelectMany(s => s.FilterItems))
            {
                filterItem.PropertyChanged += this.OnFilterItemChanged;
            }

            filterBox.ToolboxItems = this.listedItems;
            this.ApplyFilters();
        }

        public string Header { get; private set; }

        public ObservableCollection<ToolboxItemViewModel> Items { get; private set; }

        private void OnFilterItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
            {
                this.ApplyFilters();
            }
        }

        private void ApplyFilters()
        {
            this.listedItems.Clear();
            foreach (ToolboxItemViewModel item in this.Items.Where(this.IsLetThrough))
            {
                this.listedItems.Add(item);
            }
        }

        /// <summary>
        /// An item is left out when a checkbox of its own value is unchecked in any filter group.
        /// Items with no catalogue entry, and values no checkbox names, always pass.
        /// </summary>
        private bool IsLetThrough(ToolboxItemViewModel item)
        {
            if (item.ProductInfo == null)
            {
                return true;
            }

            foreach (FilterSubCategoryViewModel subCategory in this.filters)
            {
                string propertyName;
                if (!FilterProperties.TryGetValue(subCategory.Name, out propertyName))
                {
                    propertyName = Regex.Replace(subCategory.Name, "[^0-9A-Za-z]", string.Empty);
                }

                PropertyInfo property = item.ProductInfo.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    continue;
                }

                object value = property.GetValue(item.ProductInfo, null);
                string text = value == null ? null : value.ToString();
                if (subCategory.FilterItems.Any(f => !f.IsChecked && f.Name == text))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
