/*
 * Checks that FilterCategory.Converter maps each DeviceType to its filter category string,
 * including two special cases: UnKnown gives its member name, and CAMERA shares the IP camera
 * category.
 */
using NetworkDesignTool.Common.DataType;
using Xunit;

namespace NetworkDesignTool.Tests
{
    public class CommonDataTypeTests
    {
        /// <summary>
        /// One row per device type with its own category; HW_NVR and SW_NVR map to differently
        /// named categories, NVR and SWNVR.
        /// </summary>
        [Theory]
        [InlineData(DeviceType.IPCAMERA, FilterCategory.IPCAMERA)]
        [InlineData(DeviceType.ENCODER, FilterCategory.ENCODER)]
        [InlineData(DeviceType.HW_NVR, FilterCategory.NVR)]
        [InlineData(DeviceType.SW_NVR, FilterCategory.SWNVR)]
        [InlineData(DeviceType.SWITCH, FilterCategory.SWITCH)]
        [InlineData(DeviceType.CMS, FilterCategory.CMS)]
        [InlineData(DeviceType.CALDAVIO, FilterCategory.CALDAVIO)]
        [InlineData(DeviceType.DVR, FilterCategory.DVR)]
        [InlineData(DeviceType.ANALOGCAMERA, FilterCategory.ANALOGCAMERA)]
        [InlineData(DeviceType.EXTERNALDEVICE, FilterCategory.EXTERNALDEVICE)]
        public void Converter_GivesTheCategoryOfEachDeviceType(DeviceType type, string expected)
        {
            Assert.Equal(expected, FilterCategory.Converter(type));
        }

        [Fact]
        public void Converter_GivesTheMemberNameForUnKnown()
        {
            // UnKnown has no category of its own, so the expected result is the enum member's name
            // as text.
            Assert.Equal("UnKnown", FilterCategory.Converter(DeviceType.UnKnown));
        }

        [Fact]
        public void Converter_TreatsCameraAsIpCamera()
        {
            // CAMERA is not a category of its own and maps to IPCAMERA, like IPCAMERA itself.
            Assert.Equal(FilterCategory.IPCAMERA, FilterCategory.Converter(DeviceType.CAMERA));
        }
    }
}
