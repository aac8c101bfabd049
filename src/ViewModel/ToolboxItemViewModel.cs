/*
 * Wraps a device description as a diagram node for a toolbox, exposing its name through the device
 * object and a product record through ProductInfo. Each typed accessor casts ProductInfo with as,
 * so it returns null whenever the record is not of that type, letting bindings show only the
 * details that match.
 */
using System.Windows.Input;

using Telerik.Windows.Controls.Diagrams.Extensions;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using NetworkDesignTool.Model;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.FieldList;
using Telerik.Windows.Controls.GridView;
using NetworkDesignTool.View;

namespace NetworkDesignTool.ViewModel
{
    public class ToolboxItemViewModel : NodeViewModelBase
    {
        private DevicePropertyBase devicePropertyBase;

        private string image;

        public ICommand Command
        {
            get;
            set;
        }

        /// <summary>
        /// Set after construction; until then every typed accessor below returns null.
        /// </summary>
        public BaseItemInfo ProductInfo
        {
            get;
            set;
        }
        
        /// <summary>
        /// The device object is stored without a null check, and Name dereferences it, so a null
        /// argument makes reading Name throw.
        /// </summary>
        public ToolboxItemViewModel(DevicePropertyBase devicePropertyBase)
        {
            this.devicePropertyBase = devicePropertyBase;
        }

        public CameraInfo CameraInfo
        {
            get
            {
                return ProductInfo as CameraInfo;
            }
        }

        public AnalogCameraInfo AnalogCameraInfo
        {
            get
            {
                return ProductInfo as AnalogCameraInfo;
            }
        }

        public EncoderInfo EncoderInfo
        {
            get
            {
                return ProductInfo as EncoderInfo;
            }
        }

        public NvrInfo NvrInfo
        {
            get
            {
                return ProductInfo as NvrInfo;
            }
        }

        public DvrInfo DvrInfo
        {
            get
            {
                return ProductInfo as DvrInfo;
            }
        }

        public SwNvrInfo SwNvrInfo
        {
            get
            {
                return ProductInfo as SwNvrInfo; 
            }
        }

        public SwitchInfo SwitchInfo
        {
            get
            {
                return ProductInfo as SwitchInfo;
            }
        }
        public string Name
        {
            get
            {
                return this.devicePropertyBase.DeviceName;
            }
            // The assigned value is discarded because the name lives on the device object; setting
            // Name only raises a change notification so bindings re-read DeviceName.
            set
            {
                OnPropertyChanged("Name");
            }
        }

        public string Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        public DevicePropertyBase DeviceInfo
        {
            get
            {
                return this.devicePropertyBase;
            }
        }
    }
}
