/*
 * Holds the settings of a device that can take any mix of three roles, kept as flags in
 * CaldavioType. Setting CaldavioType creates or drops one role object per flag (media gateway,
 * console, system manager). Each edit command opens a modal pane bound to this object, and can run
 * only while its role object exists. Initialize adds one Ethernet port, picks the type from the
 * catalog model name, then calls InitializeWhenDeserialize to attach the port-change handler. Port
 * connects and disconnects, and nodes added to or removed from the network, are passed on to
 * whichever role objects are present, in the order system manager, media gateway, console.
 */
namespace NetworkDesignTool.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using NetworkDesignTool.Common;
    using NetworkDesignTool.Lang;
    using NetworkDesignTool.Model;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Device property for a device whose roles follow the CaldavioType flags.
    /// </summary>
    public class CaldavioProperty : DeviceProperty
    {
        /// <summary>
        /// Flag set of roles; changed only through the CaldavioType setter so the role objects
        /// below stay in step with it.
        /// </summary>
        private CaldavioTypes caldavioType;
        /// <summary>
        /// Per-role settings objects: each is non-null only while its flag is set in caldavioType.
        /// </summary>
        private CaldavioProperty_MediaGateway mgProperty;
        private CaldavioProperty_Console consoleProperty;
        private CaldavioProperty_SystemManager smProperty;

        /// <summary>
        /// Edit commands are built once in the constructor and exposed read-only for binding.
        /// </summary>
        private DelegateCommand caldavioConsoleEditCommand;
        private DelegateCommand caldavioSystemManagerEditCommand;
        private DelegateCommand caldavioMediaGatewayEditCommand;

        private Ipv4AddressType addressType;

        public CaldavioProperty()
        {
            // Each can-execute callback only tests whether the matching role object is non-null,
            // so a bound control is enabled only for roles this device has.
            caldavioConsoleEditCommand = new DelegateCommand(ConsoleConfig, CanExecuteConsoleConfig);
            caldavioSystemManagerEditCommand = new DelegateCommand(SystemManagerConfig, CanExecuteSystemManagerConfig);
            caldavioMediaGatewayEditCommand = new DelegateCommand(MediaGatewayConfig, CanExecuteMediaGatewayConfig);
        }

        /// <summary>
        /// Browsable(false) keeps the command out of the property grid; it is meant for binding
        /// only.
        /// </summary>
        [Browsable(false)]
        public DelegateCommand CaldavioSystemManagerEditCommand
        {
            get { return caldavioSystemManagerEditCommand; }
        }

        [Browsable(false)]
        public DelegateCommand CaldavioConsoleEditCommand
        {
            get { return caldavioConsoleEditCommand; }
        }

        [Browsable(false)]
        public DelegateCommand CaldavioMediaGatewayEditCommand
        {
            get { return caldavioMediaGatewayEditCommand; }
        }

        /// <summary>
        /// This returns false until CaldavioType includes SystemManager, which creates smProperty.
        /// </summary>
        private bool CanExecuteSystemManagerConfig(object obj)
        {
            if (smProperty == null)
            {
                return false;
            }

            return true;
        }

        private void SystemManagerConfig(object obj)
        {
            // The pane gets this whole object as its DataContext, not just the role object, and
            // ShowDialog blocks until the pane is closed.
            CaldavioSystemManagerSettingsPane settingsPane = new CaldavioSystemManagerSettingsPane();
            settingsPane.DataContext = this;
            settingsPane.ShowDialog();
        }

        private bool CanExecuteConsoleConfig(object obj)
        {
            if (consoleProperty == null)
            {
                return false;
            }

            return true;
        }

        private void ConsoleConfig(object obj)
        {
            CaldavioConsoleSettingsPane settingsPane = new CaldavioConsoleSettingsPane();
            settingsPane.DataContext = this;
            settingsPane.ShowDialog();
        }

        private void MediaGatewayConfig(object obj)
        {
            CaldavioMediaGatewaySettingsPane settingsPane = new CaldavioMediaGatewaySettingsPane();
            settingsPane.DataContext = this;
            settingsPane.ShowDialog();
        }

        private bool CanExecuteMediaGatewayConfig(object obj)
        {
            if (mgProperty == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shown read-only in the property grid; Initialize sets it from the model name.
        /// </summary>
        [ReadOnly(true)]
        [Display(ResourceType = typeof(Resources), Name = "CALDAVIO_Type", Order = 19, GroupName = "CALDAVIO Configuration")]
        [Description("Device type.")]
        public CaldavioTypes CaldavioType
        {
            get
            {
                return caldavioType;
            }
            set
            {
                // Each flag is checked on its own. A role object is kept when its flag stays set,
                // so its settings survive, and is set to null when its flag is cleared, so those
                // settings are lost. Example: going from Console|SystemManager to Console keeps
                // consoleProperty and nulls smProperty.
                if (value != caldavioType)
                {
                    caldavioType = value;

                    if (caldavioType.HasFlag(CaldavioTypes.MediaGateway))
                    {
                        // Assigning through the properties rather than the fields raises a change
                        // notification for each role object that appears or disappears.
                        if (MgProperty == null)
                        {
                            MgProperty = new CaldavioProperty_MediaGateway();
                        }
                    }
                    else
                    {
                        MgProperty = null;
                    }

                    if (caldavioType.HasFlag(CaldavioTypes.Console))
                    {
                        if (ConsoleProperty == null)
                        {
                            ConsoleProperty = new CaldavioProperty_Console();
                        }
                    }
                    else
                    {
                        ConsoleProperty = null;
                    }

                    if (caldavioType.HasFlag(CaldavioTypes.SystemManager))
                    {
                        if (SmProperty == null)
                        {
                            SmProperty = new CaldavioProperty_SystemManager();
                        }
                    }
                    else
                    {
                        SmProperty = null;
                    }

                    // Raised after the role notifications, so listeners see the role objects
                    // already updated.
                    OnPropertyChanged("CaldavioType");
                }
            }
        }

        /// <summary>
        /// The only IP field that raises a change notification; the four address strings below are
        /// plain auto-properties.
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "Address_Type", Order = 20, GroupName = "IP Configuration")]
        [Description("Address type.")]
        public Ipv4AddressType AddressType
        {
            get
            {
                return addressType;
            }
            set
            {
                if (addressType != value)
                {
                    addressType = value;
                    OnPropertyChanged("AddressType");
                }
            }
        }

        [Display(ResourceType = typeof(Resources), Name = "IP_Address", Order = 21, GroupName = "IP Configuration")]
        [Description("IP Address.")]
        public string IpAddress { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "Subnet_mask", Order = 22, GroupName = "IP Configuration")]
        [Description("Subnet Mask.")]
        public string SubnetMask { get; set; }

        [Description("Gateway.")]
        [Display(ResourceType = typeof(Resources), Name = "Gateway", Order = 23, GroupName = "IP Configuration")]
        public string Gateway { get; set; }

        [Display(ResourceType = typeof(Resources), Name = "DNS_Server", Order = 24, GroupName = "IP Configuration")]
        [Description("DNS Server.")]
        public string DnsServer { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public string DescriptionName
        {
            get
            {
                if (IpAddress != null && IpAddress.Length > 0)
                {
                    string desc = Name + "-IP:" + IpAddress;
                    if (Location1 != null && Location1.Length > 0)
                    {
                        desc = desc + ", Location1:" + Location1;
                    }
                    if (Location2 != null && Location2.Length > 0)
                    {
                        desc = desc + ", Location2:" + Location2;
                    }
                    if (Location3 != null && Location3.Length > 0)
                    {
                        desc = desc + ", Location3:" + Location3;
                    }
                    if (Location4 != null && Location4.Length > 0)
                    {
                        desc = desc + ", Location4:" + Location4;
                    }
                    return desc;
                }
                else
                {
                    return Name;
                }
            }
        }

        [Display(ResourceType = typeof(Resources), Name = "Media_Gateway_Setup", Order = 24, GroupName = "CALDAVIO Configuration")]
        [Description("Media Gateway setup.")]
        public CaldavioProperty_MediaGateway MgProperty
        {
            get { return mgProperty; }
            set
            {
                // Reference comparison: assigning the same instance again raises no notification.
                if (value != mgProperty)
                {
                    mgProperty = value;
                    OnPropertyChanged("MgProperty");
                }
            }
        }

        [Display(ResourceType = typeof(Resources), Name = "Console_Setup", Order = 24, GroupName = "CALDAVIO Configuration")]
        [Description("Console setup.")]
        public CaldavioProperty_Console ConsoleProperty
        {
            get { return consoleProperty; }
            set
            {
                if (value != consoleProperty)
                {
                    consoleProperty = value;
                    OnPropertyChanged("ConsoleProperty");
                }
            }
        }

        [Display(ResourceType = typeof(Resources), Name = "System_Manager_Setup", Order = 24, GroupName = "CALDAVIO Configuration")]
        [Description("System Manager setup.")]
        public CaldavioProperty_SystemManager SmProperty
        {
            get { return smProperty; }
            set
            {
                if (value != smProperty)
                {
                    smProperty = value;
                    OnPropertyChanged("SmProperty");
                }
            }
        }

        #region Override
        public override void Initialize(BaseItemInfo itemInfo)
        {
            // Expects an CaldavioInfo.
            CaldavioInfo info = itemInfo as CaldavioInfo;
            // A single port is added here; NetworkChanged later works from ports[0].
            EthernetPort port = new EthernetPort(1, 1000, false);

            ports.Add(port);

            // Only these four model names set a type. Any other name leaves CaldavioType at its
            // default, so no role objects are created. Standalone sets all three flags, so all
            // three roles are present.
            if (info.ModelName == "CALDAVIO-System Manager")
            {
                CaldavioType = CaldavioTypes.SystemManager;
            }
            else if (info.ModelName == "CALDAVIO-Console")
            {
                CaldavioType = CaldavioTypes.Console;
            }
            else if (info.ModelName == "CALDAVIO-Media Gateway")
            {
                CaldavioType = CaldavioTypes.MediaGateway;
            }
            else if (info.ModelName == "CALDAVIO-Standalone")
            {
                CaldavioType = CaldavioTypes.MediaGateway | CaldavioTypes.Console | CaldavioTypes.SystemManager;
            }

            // Attaches the port handler to the port just added.
            InitializeWhenDeserialize();
        }

        /// <summary>
        /// Each call adds one more subscription per port, so calling it twice on the same ports
        /// makes the handler run twice for each change.
        /// </summary>
        public override void InitializeWhenDeserialize()
        {
            foreach (EthernetPort port in ports)
            {
                port.PortChanged += port_PortChanged;
            }
        }

        /// <summary>
        /// A disconnected port clears each present role's connection data, and a connected port
        /// rebuilds it from that port. Roles whose object is null are skipped.
        /// </summary>
        private void port_PortChanged(object sender, PortChangedEventArgs e)
        {
            EthernetPort port = sender as EthernetPort;

            if (!port.IsConnected)
            {
                if (smProperty != null)
                {
                    smProperty.ClearConnectInformation(this);
                }

                if (mgProperty != null)
                {
                    mgProperty.ClearConnectInformation(this);
                }

                if (consoleProperty != null)
                {
                    consoleProperty.ClearConnectInformation(this);
                }
            }
            else
            {
                if (smProperty != null)
                {
                    smProperty.BuildConnectInformation(this, port);
                }

                if (mgProperty != null)
                {
                    mgProperty.BuildConnectInformation(this, port);
                }

                if (consoleProperty != null)
                {
                    consoleProperty.BuildConnectInformation(this, port);
                }
            }
        }

        /// <summary>
        /// Handles only a single removal (oldNode set) or a single addition (newNode set). Calls
        /// with both nodes null or both set return without changes.
        /// </summary>
        public override void NetworkChanged(string sourceSwitchUID, string senderUID, string messageID, NodeViewModel oldNode, NodeViewModel newNode)
        {
            if (oldNode == null && newNode == null)
            {
                return;
            }

            if (oldNode != null && newNode != null)
            {
                return;
            }

            if (oldNode != null)
            {
                // A removed switch makes each role rebuild its connection data from the first
                // port. Any other removed node is removed from each role directly.
                if (oldNode is SwitchNodeViewModel)
                {
                    if (smProperty != null)
                    {
                        smProperty.ReBuildConnectInformation(this, ports[0]);
                    }

                    if (mgProperty != null)
                    {
                        mgProperty.ReBuildConnectInformation(this, ports[0]);
                    }

                    if (consoleProperty != null)
                    {
                        consoleProperty.ReBuildConnectInformation(this, ports[0]);
                    }
                }
                else
                {
                    if (smProperty != null)
                    {
                        smProperty.RemoveConnection(oldNode);
                    }

                    if (mgProperty != null)
                    {
                        mgProperty.RemoveConnection(oldNode);
                    }

                    if (consoleProperty != null)
                    {
                        consoleProperty.RemoveConnection(oldNode);
                    }
                }
            }
            else
            {
                if (newNode is SwitchNodeViewModel)
                {
                    // A new ID is created for this walk, stored in lastTraverseMessageID, and
                    // passed to all three role traversals.
                    lastTraverseMessageID = Guid.NewGuid().ToString();

                    if (smProperty != null)
                    {
                        // The added switch's UID is passed both as the source and as the sender of
                        // the walk.
                        smProperty.TraverseSwitch(newNode, newNode.UID, newNode.UID, lastTraverseMessageID);
                    }

                    if (mgProperty != null)
                    {
                        mgProperty.TraverseSwitch(newNode, newNode.UID, newNode.UID, lastTraverseMessageID);
                    }

                    if (consoleProperty != null)
                    {
                        consoleProperty.TraverseSwitch(newNode, newNode.UID, newNode.UID, lastTraverseMessageID);
                    }
                }
                else
                {
                    if (smProperty != null)
                    {
                        smProperty.AddConnection(newNode);
                    }

                    if (mgProperty != null)
                    {
                        mgProperty.AddConnection(newNode);
                    }

                    if (consoleProperty != null)
                    {
                        consoleProperty.AddConnection(newNode);
                    }
                }
            }
        }
        #endregion Override
    }
}
