/*
 * Maps report node view models to data templates by runtime type. Camera and encoder nodes share
 * one template, while NVR, CMS and switch nodes each get their own. One node family is split
 * further by Property.DeviceName into four templates, and any other item gets null.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    public class ReportTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CameraTemplate { get; set; }
        public DataTemplate NvrTemplate { get; set; }
        public DataTemplate CmsTemplate { get; set; }
        public DataTemplate CaldavioConsoleTemplate { get; set; }
        public DataTemplate CaldavioMediaGatewayTemplate { get; set; }
        public DataTemplate CaldavioSystemManagerTemplate { get; set; }
        public DataTemplate CaldavioStandaloneTemplate { get; set; }
        public DataTemplate SwitchTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The checks run in this order, so a type that matches an earlier test wins; these
            // is-tests also match subclasses.
            if (item is CameraNodeViewModel || item is EncoderNodeViewModel)
                return CameraTemplate;
            else if (item is NvrNodeViewModel)
                return NvrTemplate;
            else if (item is CmsNodeViewModel)
                return CmsTemplate;
            else if (item is CaldavioNodeViewModel) {
                // Property is dereferenced without a null check, so a node of this type must have
                // its Property set before it is templated.
                var node = item as CaldavioNodeViewModel;
                // Device names are compared by exact, case-sensitive text. Any other CALDAVIO name,
                // including a null DeviceName, falls through to CaldavioStandaloneTemplate.
                if (node.Property.DeviceName == "CALDAVIO-Console")
                    return this.CaldavioConsoleTemplate;
                else if (node.Property.DeviceName == "CALDAVIO-Media Gateway")
                    return this.CaldavioMediaGatewayTemplate;
                else if (node.Property.DeviceName == "CALDAVIO-System Manager")
                    return this.CaldavioSystemManagerTemplate;
                else
                    return CaldavioStandaloneTemplate;
            }
            else if (item is SwitchNodeViewModel)
                return SwitchTemplate;
            else
                return null;
        }
    }
}
