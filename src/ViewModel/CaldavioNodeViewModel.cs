/*
 * Keeps a diagram node's image in step with the CaldavioType flags of its device property. When
 * the base class signals a new property, the node subscribes to that property's change events, and
 * each later CaldavioType change picks an image path and assigns it to Image.
 */
using NetworkDesignTool.Model;
using System;
using Telerik.Windows.Diagrams.Core;
using System.Windows;

namespace NetworkDesignTool.ViewModel
{
    public class CaldavioNodeViewModel : ImageNodeViewModel
    {
        public CaldavioNodeViewModel() : base()
        {
        }

        /// <summary>
        /// The image follows the CaldavioType of each new property.
        /// </summary>
        protected override void OnDevicePropertyChanged()
        {
            // The image is not recomputed on subscription, so it only changes at the next
            // CaldavioType change.
            this.Property.PropertyChanged += this.Property_PropertyChanged;
        }

        private void Property_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to any other property of the device are ignored.
            if (e.PropertyName == "CaldavioType")
            {
                // The sender must be an CaldavioProperty, or prop is null and the flag checks below
                // throw.
                CaldavioProperty prop = sender as CaldavioProperty;

                // If none of the three flags is set, this stays null and the current image is
                // kept.
                string newImage = null;

                // The combined check must come first, because any single-flag branch below would
                // otherwise match. With only MediaGateway and Console set, the Media Gateway image
                // wins, since that flag is tested first.
                if(prop.CaldavioType.HasFlag(CaldavioTypes.MediaGateway) && prop.CaldavioType.HasFlag(CaldavioTypes.SystemManager) && prop.CaldavioType.HasFlag(CaldavioTypes.Console))
                {
                    newImage = "../../View/Images/toolbox/CALDAVIO/CALDAVIO-Standalone.png";
                }
                else if(prop.CaldavioType.HasFlag(CaldavioTypes.MediaGateway))
                {
                    newImage = "../../View/Images/toolbox/CALDAVIO/CALDAVIO-Media Gateway.png";
                }
                else if (prop.CaldavioType.HasFlag(CaldavioTypes.SystemManager))
                {
                    newImage = "../../View/Images/toolbox/CALDAVIO/CALDAVIO-System Manager.png";
                }
                else if (prop.CaldavioType.HasFlag(CaldavioTypes.Console))
                {
                    newImage = "../../View/Images/toolbox/CALDAVIO/CALDAVIO-Console.png";
                }

                // Image is assigned only when a path was chosen and it differs from the current
                // one.
                if(newImage != null && newImage != Image)
                {
                    Image = newImage;
                }
            }
        }
    }
}
