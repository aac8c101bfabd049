/*
 * Middle level of the filter tree: a named group of filter items under one option category. Every
 * instance starts with an "All" item whose parent is itself, so the items' All/sibling sync works
 * as soon as options are added. The constructor then maps a fixed set of English subcategory names
 * to localized display strings, and any unmatched name is shown as given.
 */
using NetworkDesignTool.Common.DataType;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using NetworkDesignTool.Lang;

namespace NetworkDesignTool.ViewModel
{
    public class FilterSubCategoryViewModel : FilterTreeViewModel
    {
        /// <summary>
        /// This is the list that FilterItemViewModel searches and counts when it keeps "All" in
        /// step.
        /// </summary>
        ObservableCollection<FilterItemViewModel> filterItems;

        /// <summary>
        /// optionName is the name of the owning category. It is stored here and also passed to the
        /// "All" item.
        /// </summary>
        public FilterSubCategoryViewModel(string name, string optionName)
        {
            Name = name;
            filterItems = new ObservableCollection<FilterItemViewModel>();
            // Category records which option category this group belongs to, so it can be checked
            // without walking up the tree.
            Category = optionName;

            // "All" is added first, so it sits at index 0. Items added later set their checked
            // state before their parent, so adding them does not update "All".
            FilterItemViewModel item = new FilterItemViewModel("All", optionName, this);
            filterItems.Add(item);

            // Matches are exact and case-sensitive. Some names share one resource: "3rd Party
            // Protocol Support" and "3rd-party Camera Control" both use the camera-control text,
            // and "Focal Length (Min.-Max.)" and "Focal Length" both use the focal-length text, so
            // each pair shows the same label. The H.264 entry appends "(H.264)" to the localized
            // text with no space between. Any name not listed, including one that differs only in
            // spacing or case, is shown as given.
            if (name == "Camera Type")
                DisplayName = Resources.Camera_Type;
            else if (name == "Max. Resolution")
                DisplayName = Resources.Max_Resolution;
            else if (name == "Max. Framerate (H.264)")
                DisplayName = Resources.Max_Framerate + "(H.264)";
            else if (name == "Outdoor Use")
                DisplayName = Resources.Outdoor_Use;
            else if (name == "Vandal Housing")
                DisplayName = Resources.Vandal_Housing;
            else if (name == "Audio Support")
                DisplayName = Resources.Audio_Support;
            else if (name == "Built-in IR LED")
                DisplayName = Resources.Built_in_IR_LED;
            else if (name == "Analog Video Output")
                DisplayName = Resources.Analog_Video_Output;
            else if (name == "Alarm Input")
                DisplayName = Resources.Alarm_Input;
            else if (name == "Alarm Output")
                DisplayName = Resources.Alarm_Output;
            else if (name == "Power Supply")
                DisplayName = Resources.Power_Supply;
            else if (name == "Imaging Sensor Type")
                DisplayName = Resources.Imaging_Sensor_Type;
            else if (name == "Imaging Sensor Size")
                DisplayName = Resources.Imaging_Sensor_Size;
            else if (name == "Built-in Lens")
                DisplayName = Resources.Built_in_Lens;
            else if (name == "Lens Type")
                DisplayName = Resources.Lens_Type;
            else if (name == "Focus Type")
                DisplayName = Resources.Focus_Type;
            else if (name == "Focus Control")
                DisplayName = Resources.Focus_Control;
            else if (name == "Focal Length (Min.-Max.)")
                DisplayName = Resources.Focal_Length;
            else if (name == "Optical Zoom Ratio")
                DisplayName = Resources.Optical_Zoom_Ratio;
            else if (name == "Min. Illumination")
                DisplayName = Resources.Min_Illumination;
            else if (name == "Encoder Type")
                DisplayName = Resources.Encoder_Type;
            else if (name == "Number of Channels")
                DisplayName = Resources.Number_of_Channels;
            else if (name == "RS-485 Support")
                DisplayName = Resources.RS_485_Support;
            else if (name == "Power over Ethernet")
                DisplayName = Resources.Power_over_Ethernet;
            else if (name == "Port Number")
                DisplayName = Resources.Port_Number;
            else if (name == "Number of Video Input")
                DisplayName = Resources.Number_of_Video_Input;
            else if (name == "Recording Performance")
                DisplayName = Resources.Recording_Performance;
            else if (name == "Internal RAID Support")
                DisplayName = Resources.Internal_RAID_Support;
            else if (name == "Built-in DVD Writer (for easy backup)")
                DisplayName = Resources.Built_in_DVD_Writer__for_easy_backup_;
            else if (name == "Max. number of channels")
                DisplayName = Resources.Max_number_of_channels;
            else if (name == "External Storage Support")
                DisplayName = Resources.External_Storage_Support;
            else if (name == "Local Storage(SD memory slot)")
                DisplayName = Resources.Local_Storage_SD_memory_slot_;
            else if (name == "Analog Video Output (For Installation)")
                DisplayName = Resources.Analog_Video_Output__For_Installation_;
            else if (name == "Communication Control")
                DisplayName = Resources.Communication_Control;
            else if (name == "3rd Party Protocol Support")
                DisplayName = Resources._3rd_Party_Camera_Control;
            else if (name == "Auto Tracking")
                DisplayName = Resources.Auto_Tracking;
            else if (name == "OSD Support")
                DisplayName = Resources.OSD_Support;
            else if (name == "Motion Detection Support")
                DisplayName = Resources.Motion_Detection_Support;
            else if (name == "Privacy Masking Support")
                DisplayName = Resources.Privacy_Masking_Support;
            else if (name == "Focal Length")
                DisplayName = Resources.Focal_Length;
            else if (name == "PTZ Control")
                DisplayName = Resources.PTZ_Control;
            else if (name == "Optional ATM/POS Integration")
                DisplayName = Resources.Optional_ATM_POS_Integration;
            else if (name == "Optional CCTV Keyboard Support")
                DisplayName = Resources.Optional_CCTV_Keyboard_Support;
            else if (name == "3rd-party Camera Control")
                DisplayName = Resources._3rd_Party_Camera_Control;
            else if (name == "Spot Monitor Support")
                DisplayName = Resources.Spot_Monitor_Support;
            else if (name == "Mobile Viewer Support")
                DisplayName = Resources.Mobile_Viewer_Support;
            else if (name == "Software Development Kit (SDK) Support")
                DisplayName = Resources.Software_Development_Kit__SDK__Support;
            else if (name == "Max. Recording Rate @ 4CIF")
                DisplayName = Resources.Max_Recording_Rate__4CIF;
            else
                DisplayName = name;
        }

        /// <summary>
        /// There is no setter: callers add options to this instance. The count of non-All items
        /// checked against Count - 1 assumes "All" stays in the list.
        /// </summary>
        public ObservableCollection<FilterItemViewModel> FilterItems
        {
            get { return filterItems; }
        }
    }
}
