/*
 * Describes an external device item by model name and vendor, and tags it with the external-device
 * category.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using NetworkDesignTool.Common.DataType;

namespace NetworkDesignTool.Model
{
    public class ExternalDeviceInfo : BaseItemInfo
    {
        public ExternalDeviceInfo(string modelName, string vendor)
        {
            this.ModelName = modelName;
            this.Vendor = vendor;
            // Fixes the category at construction, so every instance is classed as an external
            // device.
            this.DeviceType = FilterCategory.EXTERNALDEVICE;
        }

        #region Fundamental Options

        /// <summary>
        /// Attributes give the property grid its label, description, group and position.
        /// </summary>
        [Description("Product vendor")]
        [Display(Name = "Vendor", Order = 2, GroupName = "Product Info")]
        public string Vendor { get; set; }

        #endregion /Fundamental Options
    }
}
