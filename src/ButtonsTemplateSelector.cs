/*
 * Chooses the DataTemplate for each ribbon item view model by testing the item's runtime type. The
 * templates themselves are supplied through the settable properties. Group buttons and color
 * drop-downs branch again on a flag of the item, and anything that matches no test gets the plain
 * Button template.
 */
using NetworkDesignTool.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace NetworkDesignTool
{
    public class ButtonsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Button { get; set; }

        public DataTemplate ColorPicker { get; set; }

        public DataTemplate ToggleButton { get; set; }

        public DataTemplate RadioButton { get; set; }

        public DataTemplate SplitButton { get; set; }
        
        public DataTemplate ButtonsGroup { get; set; }

        public DataTemplate SmallButtonGroup { get; set; }

        public DataTemplate ColorDropDownButton { get; set; }

        public DataTemplate ComboBox { get; set; }

        public DataTemplate Gallery { get; set; }

        public DataTemplate FontGroup { get; set; }

        /// <summary>
        /// Type tests run top to bottom and the first match wins, so a type deriving from two
        /// listed view models takes the earlier one. A null item fails every is test and falls
        /// through to Button.
        /// </summary>
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            
            if (item is SplitButtonViewModel)
            {
                return this.SplitButton;
            }

            if (item is ButtonGroupViewModel)
            {
                // A full-size group gets ButtonsGroup, while IsSmallGroup set to true picks
                // SmallButtonGroup.
                if (!(item as ButtonGroupViewModel).IsSmallGroup)
                    return this.ButtonsGroup;
                return this.SmallButtonGroup;
            }

            if (item is RadioButtonViewModel)
            {
                return this.RadioButton;
            }

            if (item is ToggleButtonViewModel)
            {
                return this.ToggleButton;
            }

            if (item is ComboBoxViewModel)
            {
                return this.ComboBox;
            }

            if (item is GalleryViewModel)
            {
                return this.Gallery;
            }

            if (item is ColorDropDownButtonViewModel)
            {
                if ((item as ColorDropDownButtonViewModel).IsColorPicker)
                    return this.ColorPicker;
                return this.ColorDropDownButton;
            }

            if (item is FontGroupViewModel)
            {
                return this.FontGroup;
            }

            return this.Button;
        }
    }
}
