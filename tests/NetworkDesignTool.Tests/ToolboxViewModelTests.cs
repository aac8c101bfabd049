/*
 * Drives ToolboxViewModel with an in-memory catalogue and a repository whose device list is
 * written straight into its private field, so no WPF resource is read. Filter groups are added to
 * the shared filter box first; the toolbox is built next, and then unchecking filter items shows
 * which devices stay in the filter box's ToolboxItems while the toolbox's own Items keep them all.
 */
namespace NetworkDesignTool.Tests
{
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using NetworkDesignTool.Common.DataType;
    using NetworkDesignTool.DataAccess;
    using NetworkDesignTool.Model;
    using NetworkDesignTool.ViewModel;
    using Telerik.Windows.Controls;
    using Xunit;

    public class ToolboxViewModelTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so every test starts with an
        /// empty filter box.
        /// </summary>
        private readonly FilterToolboxViewModel filterBox = new FilterToolboxViewModel(FilterCategory.IPCAMERA);

        /// <summary>
        /// A command that does nothing; only its identity is checked, against the items' Command.
        /// </summary>
        private readonly DelegateCommand command = new DelegateCommand(p => { });

        [Fact]
        public void BuildsAnItemPerDeviceWithItsInfoAndCommand()
        {
            var toolbox = this.Toolbox(new CameraInfo("A"), new CameraInfo("B"));

            Assert.Equal(new[] { "A", "B" }, toolbox.Items.Select(i => i.Name));
            Assert.Equal("A", toolbox.Items[0].ProductInfo.ModelName);
            Assert.Same(this.command, toolbox.Items[0].Command);
        }

        [Fact]
        public void UncheckingAValueLeavesOutTheItemsWithIt()
        {
            var group = this.Group("Camera Type", "Dome", "Box");
            this.Toolbox(new CameraInfo("A") { CameraType = "Dome" }, new CameraInfo("B") { CameraType = "Box" });
            // Index 1 is Dome, because item 0 is All; unchecking it leaves out A, the Dome camera.
            group[1].IsChecked = false;

            Assert.Equal(new[] { "B" }, this.filterBox.ToolboxItems.Select(i => i.Name));
        }

        [Fact]
        public void CheckingAllAgainListsEveryItem()
        {
            var group = this.Group("Camera Type", "Dome", "Box");
            this.Toolbox(new CameraInfo("A") { CameraType = "Dome" }, new CameraInfo("B") { CameraType = "Box" });
            // Unchecking All empties the list, and checking it again brings back every item.
            group[0].IsChecked = false;
            Assert.Empty(this.filterBox.ToolboxItems);

            group[0].IsChecked = true;
            Assert.Equal(2, this.filterBox.ToolboxItems.Count);
        }

        [Fact]
        public void FiltersOnTheCatalogueFieldOfTheFilterName()
        {
            // The filter name Port Number is matched to the switch's PortNum field; unchecking 8
            // leaves only S24.
            var group = this.Group("Port Number", "8", "24");
            this.Toolbox(new SwitchInfo("S8") { PortNum = 8 }, new SwitchInfo("S24") { PortNum = 24 });
            group[1].IsChecked = false;

            Assert.Equal(new[] { "S24" }, this.filterBox.ToolboxItems.Select(i => i.Name));
        }

        [Fact]
        public void KeepsDevicesWithoutCatalogueEntry()
        {
            var group = this.Group("Camera Type", "Dome");
            // Unlisted is in the repository but not in the catalogue, so it has no field to filter
            // on and stays when Dome is unchecked.
            this.Toolbox(new[] { "A", "Unlisted" }, new CameraInfo("A") { CameraType = "Dome" });
            group[1].IsChecked = false;

            Assert.Equal(new[] { "Unlisted" }, this.filterBox.ToolboxItems.Select(i => i.Name));
        }

        [Fact]
        public void ItemsKeepsEveryDeviceWhateverTheFilters()
        {
            var group = this.Group("Camera Type", "Dome");
            var toolbox = this.Toolbox(new CameraInfo("A") { CameraType = "Dome" });
            // Unchecking All empties ToolboxItems, yet Items must still hold A.
            group[0].IsChecked = false;

            Assert.Equal(new[] { "A" }, toolbox.Items.Select(i => i.Name));
        }

        private ToolboxViewModel Toolbox(params BaseItemInfo[] infos)
        {
            // Lists every info's model name as a device, so each device has a catalogue entry.
            return this.Toolbox(infos.Select(i => i.ModelName).ToArray(), infos);
        }

        /// <summary>
        /// The repository lists the devices named; the catalogue holds the infos.
        /// </summary>
        private ToolboxViewModel Toolbox(string[] devices, params BaseItemInfo[] infos)
        {
            // The repository's constructor reads a WPF resource, so its list is set directly.
            var repository = (DevicePropertyBaseRepository)FormatterServices.GetUninitializedObject(typeof(DevicePropertyBaseRepository));
            // GetUninitializedObject skips the constructor, so the private list is filled by
            // reflection; renaming that field breaks these tests.
            typeof(DevicePropertyBaseRepository).GetField("_devicePropertyBaseList", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(repository, devices.Select(d => DevicePropertyBase.CreateNewDevicePropertyBase("v", d, "IP CAMERA")).ToList());
            // The shared filter box is passed in, so groups added earlier by Group take part in
            // the filtering.
            return new ToolboxViewModel(repository, FilterCategory.IPCAMERA, this.command, new TestDb(infos), this.filterBox);
        }

        /// <summary>
        /// Adds a filter group to the filter box the toolbox was given, as Filter.GenerateFilter
        /// builds it; item 0 is "All". Groups are added before the toolbox is made, as in
        /// MainViewModel.GenerateToolbox.
        /// </summary>
        private FilterItemViewModel[] Group(string name, params string[] values)
        {
            var category = new FilterCategoryViewModel("Fundamental Options");
            var group = new FilterSubCategoryViewModel(name, category.Name);
            foreach (string value in values)
            {
                group.FilterItems.Add(new FilterItemViewModel(value, category.Name, group, ControlType.CheckBox));
            }
            category.FilterSubCategories.Add(group);
            // Added to the shared filter box before the toolbox is built, which is the order the
            // toolbox needs.
            this.filterBox.FilterCategories.Add(category);
            return group.FilterItems.ToArray();
        }

        /// <summary>
        /// An in-memory catalogue: its entries come only from the infos given, keyed by model name.
        /// </summary>
        private class TestDb : DeviceRepository
        {
            public TestDb(BaseItemInfo[] infos)
            {
                foreach (BaseItemInfo info in infos)
                {
                    this.infoList.Add(info.ModelName, info);
                }
            }

            /// <summary>
            /// Does nothing, so no catalogue file is read.
            /// </summary>
            public override void LoadInfo(string infoDB)
            {
            }
        }
    }
}
