/*
 * Chooses a data template for report group view models by comparing the group's Header with
 * localized resource strings, so a header must match the current resource text exactly to get a
 * template.
 */
using System.Windows;
using System.Windows.Controls;
using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool
{
    class ReportGroupTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DeviceListReportTemplate { get; set; }
        public DataTemplate DiagramReportTemplate { get; set; }
        public DataTemplate ProductInfoReportTemplate { get; set; }
        public DataTemplate SummaryReportTemplate { get; set; }
        public DataTemplate BandwidthReportTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ReportGroupViewModel) {
                ReportGroupViewModel reportGroupViewModel = item as ReportGroupViewModel;
                // The comparison is ordinal string equality; a header that matches none of the
                // four strings, or an item that is not a ReportGroupViewModel, falls through to
                // null.
                if (reportGroupViewModel.Header == Lang.Resources.DeviceList)
                    return DeviceListReportTemplate;
                else if (reportGroupViewModel.Header == Lang.Resources.Diagram)
                    return DiagramReportTemplate;
                else if (reportGroupViewModel.Header == Lang.Resources.ProductInfo)
                    return ProductInfoReportTemplate;
                else if (reportGroupViewModel.Header == Lang.Resources.Bandwidth)
                    return BandwidthReportTemplate;
            }
            
            return null;
        }
    }
}
