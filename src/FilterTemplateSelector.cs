/*
 * Chooses a tree item template from the view model's type, and for filter items also from the kind
 * of control they use.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.Common.DataType;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    public class FilterTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Any of these templates left unset makes its matching case return null.
        /// </summary>
        public HierarchicalDataTemplate FilterCategoryTemplate { get; set; }
        public HierarchicalDataTemplate FilterSubCategoryTemplate { get; set; }
        public DataTemplate FilterItemTemplateCheckBox { get; set; }
        public DataTemplate FilterItemTemplateRadioButton { get; set; }
        public DataTemplate FilterItemTemplateTextBox { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            base.SelectTemplate(item, container);
            // The checks run in order, and a null or unrecognised item fails every test and gets
            // null.
            if (item is FilterCategoryViewModel)
                return FilterCategoryTemplate;
            else if (item is FilterSubCategoryViewModel)
                return FilterSubCategoryTemplate;
            else if (item is FilterItemViewModel)
            {
                var vm = item as FilterItemViewModel;
                // Only CheckBox and RadioButton have their own templates, so every other
                // ControlType value falls back to FilterItemTemplateTextBox.
                if (vm.CurrentControl.Equals(ControlType.CheckBox)) return FilterItemTemplateCheckBox;
                else if (vm.CurrentControl.Equals(ControlType.RadioButton)) return FilterItemTemplateRadioButton;
                else return FilterItemTemplateTextBox;
            }
            else return null;
        }
    }
}
