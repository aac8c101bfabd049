/*
 * Turns one device type's stored filter values into a category view model for the filter panel.
 * GenerateFilter asks the DataManager singleton for that type's repository and takes the
 * FilterDictionary for the given option caption. Each key then becomes a subcategory, and each
 * value under it becomes a check-box item.
 */
using System.Collections.Generic;

using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.DataAccess;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool.ViewModel
{
    class Filter
    {
        /// <summary>
        /// filterOption is the caption passed to the repository's GetFilterDictionary, and it also
        /// labels the category and every subcategory and item created here.
        /// </summary>
        public static FilterCategoryViewModel GenerateFilter(string filterOption, DeviceType type)
        {
            //filter dictionary for different need
            FilterDictionary filterDictionary;

            switch (type)
            {
                case DeviceType.IPCAMERA:
                    // Each case casts with as, so if GetDB returns a different repository type,
                    // the cast yields null and the GetFilterDictionary call throws
                    // NullReferenceException.
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as CameraInfoRepository).GetFilterDictionary(filterOption);
                    break;
                case DeviceType.ENCODER:
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as EncoderInfoRepository).GetFilterDictionary(filterOption);
                    break;
                case DeviceType.SW_NVR:
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as SwNvrInfoRepository).GetFilterDictionary(filterOption);
                    break;
                case DeviceType.HW_NVR:
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as NvrInfoRepository).GetFilterDictionary(filterOption);
                    break;
                case DeviceType.SWITCH:
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as SwitchInfoRepository).GetFilterDictionary(filterOption);
                    break;
                case DeviceType.DVR:
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as DvrInfoRepository).GetFilterDictionary(filterOption);
                    break;
                case DeviceType.ANALOGCAMERA:
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as AnalogCameraInfoRepository).GetFilterDictionary(filterOption);
                    break;
                case DeviceType.EXTERNALDEVICE:
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as ExternalDeviceInfoRepository).GetFilterDictionary(filterOption);
                    break;
                default:
                    // Any device type not listed falls back to the same NvrInfoRepository cast
                    // used for HW_NVR.
                    filterDictionary = (Singleton<DataManager>.Instance.GetDB(type) as NvrInfoRepository).GetFilterDictionary(filterOption);
                    break;
            }

            FilterCategoryViewModel filterCategory = new FilterCategoryViewModel(filterOption);
            // Each key of Filters becomes a subcategory named after that key.
            foreach (var subCategory in filterDictionary.Filters)
            {
                FilterSubCategoryViewModel filterSubCategory = new FilterSubCategoryViewModel(subCategory.Key, filterOption);
                // Values come from a HashSet, so each item text appears only once in a
                // subcategory. Items follow the set's enumeration order, which HashSet does not
                // define as sorted order.
                HashSet<string>.Enumerator enumerator = subCategory.Value.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Each item keeps a reference to its parent subcategory and the option
                    // caption, and is shown as a check box.
                    filterSubCategory.FilterItems.Add(new FilterItemViewModel(enumerator.Current, filterOption, filterSubCategory, ControlType.CheckBox));
                }

                filterCategory.FilterSubCategories.Add(filterSubCategory);
            }

            return filterCategory;
        }
    }
}
