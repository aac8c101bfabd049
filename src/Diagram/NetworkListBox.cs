/*
 * A list box whose items can be dragged out. When a drag starts on an item holding a
 * ToolboxItemViewModel, that view model becomes the drag data and is shown through a drag
 * template. Drags passing over the list itself are marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.DragDrop;

using NetworkDesignTool.ViewModel;

namespace NetworkDesignTool.Diagram
{
    public class NetworkListBox : RadListBox
    {
        public NetworkListBox()
        {
            // Registered through DragDropManager so these handlers run in Telerik's drag-and-drop
            // pipeline for this control.
            DragDropManager.AddDragInitializeHandler(this, this.OnDragInitialize);
            DragDropManager.AddDragOverHandler(this, OnDragOver);
        }

        private void OnDragOver(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            // Marking every drag-over as handled stops it from bubbling on to handlers of parent
            // elements.
            e.Handled = true;
        }

        private void OnDragInitialize(object sender, DragInitializeEventArgs args)
        {
            // All effects are offered, so the drop target chooses copy, move or link.
            args.AllowedEffects = DragDropEffects.All;

            var listboxItem = args.OriginalSource as RadListBoxItem;
            // A drag that starts on anything other than a list item carrying a toolbox view model
            // leaves Data unset.
            if (listboxItem != null)
            {
                var viewModel = listboxItem.Content as ToolboxItemViewModel;
                if (viewModel != null)
                {
                    args.Data = viewModel;
                    args.DragVisual = new ContentControl()
                    {
                        Content = args.Data,
                        ContentTemplate = (Application.Current.MainWindow.Resources["ToolboxItemDragTemplate"]) as DataTemplate
                    };
                }
            }
        }
    }
}
