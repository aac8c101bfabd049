// Stand-in for Telerik UI for WPF: Telerik.Windows.Controls.RadPropertyGrid and its PropertyDefinition.
namespace Telerik.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// Lists the browsable properties of Item in their Display order, each with its display name
    /// and an editor: the template that EditorTemplateSelector picks (bound to Item), else a check
    /// box, a list of the enum values or a text box bound to the property, locked when IsReadOnly.
    /// </summary>
    public class RadPropertyGrid : ItemsControl
    {
        public static readonly DependencyProperty ItemProperty = DependencyProperty.Register(
            "Item", typeof(object), typeof(RadPropertyGrid), new PropertyMetadata(null, OnItemChanged));

        public object Item
        {
            get { return this.GetValue(ItemProperty); }
            set { this.SetValue(ItemProperty, value); }
        }

        public DataTemplateSelector EditorTemplateSelector { get; set; }

        public bool IsReadOnly { get; set; }

        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RadPropertyGrid grid = (RadPropertyGrid)d;
            grid.Items.Clear();
            if (e.NewValue == null)
            {
                return;
            }

            var properties = TypeDescriptor.GetProperties(e.NewValue).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable)
                .Select(p => new { Property = p, Display = p.Attributes.OfType<DisplayAttribute>().FirstOrDefault() })
                .OrderBy(p => p.Display?.GetOrder() ?? 0);
            foreach (var p in properties)
            {
                grid.Items.Add(grid.CreateRow(new PropertyDefinition { SourceProperty = p.Property }, p.Display?.GetName() ?? p.Property.DisplayName, e.NewValue));
            }
        }

        private FrameworkElement CreateRow(PropertyDefinition definition, string name, object item)
        {
            PropertyDescriptor property = definition.SourceProperty;
            bool readOnly = this.IsReadOnly || property.IsReadOnly;
            DataTemplate template = this.EditorTemplateSelector == null ? null : this.EditorTemplateSelector.SelectTemplate(definition, this);
            FrameworkElement editor;
            DependencyProperty target;
            if (template != null)
            {
                editor = new ContentPresenter { Content = item, ContentTemplate = template };
                target = null;
            }
            else if (property.PropertyType == typeof(bool))
            {
                editor = new CheckBox { IsEnabled = !readOnly };
                target = CheckBox.IsCheckedProperty;
            }
            else if (property.PropertyType.IsEnum)
            {
                editor = new ComboBox { ItemsSource = Enum.GetValues(property.PropertyType), IsEnabled = !readOnly };
                target = ComboBox.SelectedItemProperty;
            }
            else
            {
                editor = new TextBox { IsReadOnly = readOnly };
                target = TextBox.TextProperty;
            }

            if (target != null)
            {
                editor.SetBinding(target, new Binding(property.Name) { Source = item, Mode = readOnly ? BindingMode.OneWay : BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            }

            DockPanel row = new DockPanel { Margin = new Thickness(2) };
            row.Children.Add(new TextBlock { Text = name, Width = 140, TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center });
            row.Children.Add(editor);
            return row;
        }
    }
}

namespace Telerik.Windows.Controls.Data.PropertyGrid
{
    using System.ComponentModel;

    /// <summary>
    /// One property of the grid's item; EditorTemplateSelector is asked for a template by it.
    /// </summary>
    public class PropertyDefinition
    {
        /// <summary>
        /// The stub's PropertyDefinition carries only SourceProperty, whereas Telerik's also has
        /// DisplayName, GroupName, Binding and EditorTemplate, among others.
        /// </summary>
        public PropertyDescriptor SourceProperty { get; set; }
    }
}
