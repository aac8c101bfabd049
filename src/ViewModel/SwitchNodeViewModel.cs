/*
 * Backs a switch node on the diagram and lets the user swap the switch for another model. The edit
 * command builds a list of candidate models sized to the current connected-port count, then shows
 * a modal window bound to this object. On confirmation it rebuilds the node's SwitchProperty from
 * the device database and moves existing connections onto the new switch's free ports, gigabit
 * ones first. Finally it refreshes the node image and size from the new device name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Telerik.Windows.Controls;
using NetworkDesignTool.Common;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Diagram;
using NetworkDesignTool;

namespace NetworkDesignTool.ViewModel
{
    public class SwitchNodeViewModel : ImageNodeViewModel
    {
        private DelegateCommand numbersEditCommand;
        /// <summary>
        /// Filled by NumbersEditCommandExecuted just before the window opens, and null until then.
        /// </summary>
        private IEnumerable<string> switchLists = null;
        private string selectedSwitch = null;

        public SwitchNodeViewModel()
        {
            this.numbersEditCommand = new DelegateCommand(this.NumbersEditCommandExecuted);
        }

        [XmlIgnore]
        public DelegateCommand NumbersEditCommand
        {
            get { return this.numbersEditCommand; }
        }

        [XmlIgnore]
        public string SelectedSwitch
        {
            get { return this.selectedSwitch; }
            set 
            {
                if (selectedSwitch != value)
                {
                    selectedSwitch = value;
                    this.OnPropertyChanged("SelectedSwitch");
                }
            }
        }
        [XmlIgnore]
        public IEnumerable<string> SwitchLists
        {
            get { return this.switchLists; }
            set 
            {
                // For list instances this is a reference check, so assigning a new list with the
                // same contents still notifies.
                if (!Object.Equals(this.switchLists, value))
                {
                    this.switchLists = value;
                    this.OnPropertyChanged("SwitchLists");
                }
            }
        }

        public void NumbersEditCommandExecuted(object parameter)
        {
            var switchLists = new List<string>();
            // The number of connected ports on the current switch decides which models are
            // offered.
            var copiedPortCount = Property.Ports.Count(n => n.IsConnected);

            // Each model is offered when the count is at or below its threshold. For example, 10
            // connected ports offers the 12, 16, 24 and 48 port switches plus Stackable, and 53 or
            // more offers only Stackable.
            if (copiedPortCount <= 5)
            {
                switchLists.Add("5 Port Switch");
            }

            if (copiedPortCount <= 8)
            {
                switchLists.Add("8 Port Switch");
            }

            if (copiedPortCount <= 12)
            {
                switchLists.Add("12 Port Switch");
            }

            if (copiedPortCount <= 18)
            {
                switchLists.Add("16 Port Switch");
            }

            if (copiedPortCount <= 26)
            {
                switchLists.Add("24 Port Switch");
            }

            if (copiedPortCount <= 52)
            {
                switchLists.Add("48 Port Switch");
            }

            switchLists.Add("Stackable Switch");

            // Both fields are written directly, so no change notification fires; the window is
            // created afterwards with this object as DataContext.
            this.switchLists = switchLists;

            this.selectedSwitch = Property.DeviceName;

            var dlg = new SwitchPortsSettingsWindow();
            dlg.DataContext = this;
            dlg.ShowDialog();

            if (dlg.DialogResult.HasValue && dlg.DialogResult.Value)
            {
                var switchName = this.selectedSwitch;
                // Property must be a SwitchProperty here; otherwise oldSwitchInfo is null and the
                // port loops throw.
                var oldSwitchInfo = this.Property as SwitchProperty;
                var newSwitchInfo = new SwitchProperty();
                var deviceDB = DataManager.Instance.GetDB(DeviceType.SWITCH);
                var newItemInfo = deviceDB.GetInfo(switchName);
                // A name missing from the database leaves the node unchanged.
                if (null != newItemInfo)
                {
                    newSwitchInfo.Initialize(newItemInfo);

                    // Port-change listening is paused while ports are copied and resumed only
                    // after both passes finish.
                    newSwitchInfo.StopListenPortChangedEvent();

                    // Gigabit connections are placed first, so they claim the gigabit ports before
                    // slower links can take them. CopyPortInfo marks each target connected, so the
                    // next search skips it.
                    foreach (var item in oldSwitchInfo.Ports.Where(n => n.IsConnected && n.PortSpeed >= 1000))
                    {
                        // find a free gigabit port
                        EthernetPort target = newSwitchInfo.Ports.FirstOrDefault(n => !n.IsConnected && n.PortSpeed >= 1000);

                        if (null == target)
                        {
                            // if no gigabit port is free, then use any free port
                            target = newSwitchInfo.Ports.FirstOrDefault(n => !n.IsConnected);

                            if (null != target)
                            {
                                CopyPortInfo(target, item);
                            }
                        }
                        else
                        {
                            CopyPortInfo(target, item);
                        }
                    }

                    // A connection that finds no free port is dropped without notice.
                    foreach (var item in oldSwitchInfo.Ports.Where(n => n.IsConnected && n.PortSpeed < 1000))
                    {
                        // find any free port
                        var target = newSwitchInfo.Ports.FirstOrDefault(n => !n.IsConnected);

                        if (null != target)
                        {
                            CopyPortInfo(target, item);
                        }
                    }

                    newSwitchInfo.StartListenPortChangedEvent();

                    // The new property takes this node's UID and the old brand, and its Name
                    // follows the chosen model name.
                    newSwitchInfo.UID = this.UID;
                    newSwitchInfo.DeviceName = switchName;
                    newSwitchInfo.DeviceType = DeviceType.SWITCH;
                    newSwitchInfo.BrandName = oldSwitchInfo.BrandName;
                    newSwitchInfo.Name = newSwitchInfo.DeviceName;
                    this.Property = newSwitchInfo;

                    UpdateImage();
                }
            }
        }

        /// <summary>
        /// Only connection state, link UID and source move over; speed and the other port settings
        /// stay as the new switch defines them.
        /// </summary>
        private void CopyPortInfo(EthernetPort newPort, EthernetPort oldPort)
        {
            newPort.IsConnected = oldPort.IsConnected;
            newPort.LinkUID = oldPort.LinkUID;
            newPort.Source = oldPort.Source;
        }

        private void UpdateImage()
        {
            // For example, choosing 8 Port Switch gives ../../View/Images/toolbox/Switch/8 Port
            // Switch.png, and the node size is then reset for the new image.
            this.Image = "../../View/Images/toolbox/Switch/" + this.Property.DeviceName + ".png";
            NetworkDiagram.SetDefaultWidthHeightOfNode(this);
        }
    }
}
