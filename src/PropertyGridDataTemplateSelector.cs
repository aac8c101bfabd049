using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace NetworkDesignTool
{
    /// <summary>
    /// Class that selects the corresponding data templates for the properties of the devices
    /// that will be displayed in the Radproperty grid
    /// </summary>
    public class PropertyGridDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The video profiles data template.
        /// </summary>
        public DataTemplate VideoProfilesDataTemplate { get; set; }

        /// <summary>
        /// The ip address data template.
        /// </summary>
        public DataTemplate IpDataTemplate { get; set; }

        /// <summary>
        /// The subnet mask data template.
        /// </summary>
        public DataTemplate SubnetMaskDataTemplate { get; set; }

        /// <summary>
        /// The gateway data template.
        /// </summary>
        public DataTemplate GatewayDataTemplate { get; set; }

        /// <summary>
        /// The dns server data template.
        /// </summary>
        public DataTemplate DnsServerDataTemplate { get; set; }

        /// <summary>
        /// The nvr nics data template.
        /// </summary>
        public DataTemplate NvrNicsDataTemplate { get; set; }

        /// <summary>
        /// The nvr channel edit data template.
        /// </summary>
        public DataTemplate NvrChannelEditDataTemplate { get; set; }

        /// <summary>
        /// The cms device edit data template.
        /// </summary>
        public DataTemplate CmsDeviceEditDataTemplate { get; set; }

        /// <summary>
        /// The Console property edit data template.
        /// </summary>
        public DataTemplate CaldavioConsoleEditDataTemplate { get; set; }

        /// <summary>
        /// The Media gateway property edit data template.
        /// </summary>
        public DataTemplate CaldavioMediaGatewayEditDataTemplate { get; set; }

        /// <summary>
        /// The system manager property edit data template.
        /// </summary>
        public DataTemplate CaldavioSystemManagerEditDataTemplate { get; set; }

        /// <summary>
        /// The switch connection data template.
        /// </summary>
        public DataTemplate SwitchConnectionViewDataTemplate { get; set; }
        /// <summary>
        /// Selects the template - according to the property of the device object that will be displayed in the data grid.
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="container">Container</param>
        /// <returns>DataTemplate</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only PropertyDefinition items get a custom template; any other item falls through to
            // the null return below.
            if (item is PropertyDefinition)
            {
                // Matching is by exact, case-sensitive source property name, so renaming a device
                // property silently drops its custom editor. The names are all distinct, so the
                // order of the branches does not matter.
                if ((item as PropertyDefinition).SourceProperty.Name == "IpAddress")
                {
                    // Each template is assigned from markup. If one is left unset, its property
                    // yields null, the same result as an unmatched name.
                    return this.IpDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "SubnetMask")
                {
                    return this.SubnetMaskDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "Gateway")
                {
                    return this.GatewayDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "DnsServer")
                {
                    return this.DnsServerDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "VideoProfiles")
                {
                    return this.VideoProfilesDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "NvrVideoChannels")
                {
                    // The NVR channel list and the CMS device list each get their own editor
                    // template rather than the grid's default one.
                    return this.NvrChannelEditDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "CmsNetworkDevices")
                {
                    return this.CmsDeviceEditDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "ConsoleProperty")
                {
                    // The console, media gateway and system manager settings are matched by their
                    // property names, not by their value types.
                    return this.CaldavioConsoleEditDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "MgProperty")
                {
                    return this.CaldavioMediaGatewayEditDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "SmProperty")
                {
                    return this.CaldavioSystemManagerEditDataTemplate;
                }
                else if ((item as PropertyDefinition).SourceProperty.Name == "SwitchPortConnections")
                {
                    return this.SwitchConnectionViewDataTemplate;
                }
            }

            // Returning null means no custom template is selected for this property.
            return null;
        }
    }
}
